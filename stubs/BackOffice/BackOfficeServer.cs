// Stand-in for the club's back-office server: every call the app makes, answered from the data in
// Store (loaded from seed.json), on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Zenmelio.BackOffice
{
    public static class BackOfficeServer
    {
        /// <summary>
        /// Starts the server on a loopback address (port 0 picks a free one; app.Urls tells which).
        /// Its Store is in app.Services.
        /// </summary>
        public static WebApplication Start(string url, TimeSpan? accessTokenLifetime = null)
        {
            var host = new Uri(url).Host;
            if (host != "127.0.0.1" && host != "localhost")
                throw new ArgumentException("The back-office stand-in listens on 127.0.0.1 only", nameof(url));

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.WebHost.UseUrls(url);
            builder.Logging.ClearProviders();
            var store = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"), accessTokenLifetime ?? TimeSpan.FromMinutes(30));
            builder.Services.AddSingleton(store);

            var app = builder.Build();
            Map(app, store);
            app.Start();
            return app;
        }

        static IResult Reply(object data, string result = "Success", string message = "") =>
            Results.Json(new { result, message, data });

        static IResult Refuse(string result, string message = "") => Reply(null, result, message);

        static JsonElement Field(JsonElement element, string name)
        {
            if (element.ValueKind == JsonValueKind.Object)
                foreach (var property in element.EnumerateObject())
                    if (string.Equals(property.Name, name, StringComparison.OrdinalIgnoreCase))
                        return property.Value;
            return default;
        }

        static string Text(JsonElement element, string name)
        {
            var value = Field(element, name);
            return value.ValueKind == JsonValueKind.String ? value.GetString()
                : value.ValueKind == JsonValueKind.Number ? value.GetRawText()
                : null;
        }

        static long Number(JsonElement element, string name) => long.TryParse(Text(element, name), out var number) ? number : 0;

        static bool Flag(JsonElement element, string name) => Field(element, name).ValueKind == JsonValueKind.True;

        static string BaseUrl(HttpContext context) => $"{context.Request.Scheme}://{context.Request.Host}";

        static async Task<JsonElement> ReadData(HttpContext context)
        {
            try
            {
                using var document = await JsonDocument.ParseAsync(context.Request.Body);
                return Field(document.RootElement, "data").Clone();
            }
            catch (JsonException)
            {
                return default;
            }
        }

        static void Map(WebApplication app, Store store)
        {
            var seed = store.Seed;

            void Anonymous(string path, Func<JsonElement, HttpContext, IResult> handle) =>
                app.MapPost(path, async (HttpContext context) =>
                {
                    var data = await ReadData(context);
                    lock (store) return handle(data, context);
                });

            // "-an" addresses need a valid access token; an unknown or expired one is answered 401.
            void Bearer(string path, Func<User, JsonElement, HttpContext, IResult> handle) =>
                app.MapPost(path, async (HttpContext context) =>
                {
                    var data = await ReadData(context);
                    var header = context.Request.Headers.Authorization.ToString();
                    var token = header.StartsWith("Bearer ") ? header.Substring(7).Trim() : null;
                    lock (store)
                    {
                        var user = store.UserByAccessToken(token);
                        return user == null ? Results.StatusCode(StatusCodes.Status401Unauthorized) : handle(user, data, context);
                    }
                });

            // ---- Authenticate ----

            Anonymous("/api/Authenticate/GetAppVersion", (data, context) =>
                Reply(new { ios = seed.Versions["ios"], android = seed.Versions["android"] }));

            Anonymous("/api/Authenticate/user-salt", (data, context) =>
            {
                var user = store.UserByName(Text(data, "username"));
                return user == null ? Refuse("NotFound") : Reply(new { salt = user.Salt, hasPassword = user.PasswordHash != null, email = user.Email });
            });

            Anonymous("/api/Authenticate/login", (data, context) =>
            {
                var user = store.UserByName(Text(data, "Username"));
                if (user == null || user.PasswordHash != Text(data, "Password"))
                    return Refuse("NotFound");

                var tokens = store.IssueTokens(user, Text(data, "UniqueDeviceTokenId"));
                return Reply(new
                {
                    User = new { id = user.Id, user.Name, user.Type, user.MemberSince, isOnWaiting = false },
                    Gym = seed.Gym,
                    uid = user.Id.ToString(),
                    user.MustChangePassword,
                    Token = tokens.AccessToken,
                    Expiration = tokens.AccessTokenDateExpire,
                    RefreshToken = tokens.RefreshToken,
                    RefreshTokenExpiryTime = tokens.RefreshTokenDateExpire
                });
            });

            Anonymous("/api/Authenticate/refresh-token", (data, context) =>
            {
                var tokens = store.Refresh(Text(data, "accessToken"), Text(data, "refreshToken"));
                return tokens == null ? Refuse("Unauthorized") : Reply(tokens);
            });

            Anonymous("/api/Authenticate/logout", (data, context) =>
            {
                store.Logout(Text(data, "UniqueDeviceTokenId"));
                return Reply(new { });
            });

            Bearer("/api/Authenticate/setpassword-an", (user, data, context) =>
            {
                if (!string.Equals(Text(data, "Username"), user.Username, StringComparison.OrdinalIgnoreCase) || Text(data, "OldPassword") != user.PasswordHash)
                    return Refuse("NotFound");

                user.PasswordHash = Text(data, "HashedPassword");
                user.MustChangePassword = false;
                user.PasswordChanged = Store.Epoch(DateTime.Now);
                return Reply(new { });
            });

            Bearer("/api/Authenticate/checkpasswordchange-an", (user, data, context) => Reply(new { Date = user.PasswordChanged }));

            Bearer("/api/Authenticate/GetMembersBlock-an", (user, data, context) => Reply(new { IsBlocked = user.Blocked ? "True" : "False" }));

            Anonymous("/api/Authenticate/logrequests", (data, context) =>
            {
                store.Logs.Add(data);
                return Reply(new { });
            });

            Anonymous("/api/Authenticate/getevaluations", (data, context) =>
            {
                var userId = Number(data, "UserId");
                return Reply(new
                {
                    Questionnaires = seed.Questionnaires.Where(q => q.UserId == userId && q.Answers == null).Select(q => new
                    {
                        q.Id,
                        q.Code,
                        q.Title,
                        SessionDate = q.SessionDay == null ? (DateTime?)null : DateTime.Today.AddDays(q.SessionDay.Value),
                        q.SessionReview,
                        q.Questions
                    })
                });
            });

            Anonymous("/api/Authenticate/postevaluations", (data, context) =>
            {
                var userId = Number(data, "UserId");
                foreach (var answered in Field(data, "Questionnaires").EnumerateArray())
                {
                    var questionnaire = seed.Questionnaires.FirstOrDefault(q => q.UserId == userId && q.Id == Number(answered, "Id"));
                    if (questionnaire != null)
                        questionnaire.Answers = answered;
                }
                return Reply(new { });
            });

            // ---- Booking ----

            Bearer("/api/Booking/GetMemberDashboard-an", (user, data, context) => Reply(new
            {
                Sessions = store.FutureBookings(user).Select(store.UserSession),
                Subscriptions = store.Subscriptions(user).Select(s => store.SubscriptionJson(s, false)),
                Messages = store.Messages(user, Number(data, "LastCreationDate"))
            }));

            Bearer("/api/Booking/GetFutureSessions-an", (user, data, context) =>
            {
                var sessions = store.FutureBookings(user);
                return sessions.Count == 0 ? Refuse("NO_RESULTS") : Reply(new { sessions = sessions.Select(store.UserSession) });
            });

            Bearer("/api/Booking/CancelSession-an", (user, data, context) =>
                store.Cancel(user, Number(data, "SessionId")) ? Reply(new { }) : Refuse("NotFound"));

            Bearer("/api/Booking/GetSubscriptions-an", (user, data, context) =>
                Reply(new { subscriptions = store.Subscriptions(user).Select(s => store.SubscriptionJson(s, false)) }));

            Bearer("/api/Booking/GetSubscriptionInvoices-an", (user, data, context) =>
                Reply(new { subscriptions = store.Subscriptions(user).Select(s => store.SubscriptionJson(s, true)) }));

            Bearer("/api/Booking/GetDocumentPDF-an", (user, data, context) =>
            {
                var invoice = store.Invoice(user, (int)Number(data, "InvoiceId"));
                return invoice == null ? Refuse("NotFound") : Reply(new { PdfUrl = $"{BaseUrl(context)}/invoices/{invoice.InvoiceId}.pdf" });
            });

            Bearer("/api/Booking/GetSubscriptionServices-an", (user, data, context) =>
            {
                var subscription = store.Subscriptions(user).FirstOrDefault(s => s.Id == Number(data, "SubscriptionId"));
                return subscription == null ? Refuse("NotFound")
                    : Reply(new { services = seed.Services.Where(s => subscription.Services.Contains(s.Id)).Select(s => new { id = s.Id, s.Name, s.NumSubServices }) });
            });

            Bearer("/api/Booking/GetServiceEvents-an", (user, data, context) =>
            {
                var days = Field(data, "DateRange");
                var hours = Field(data, "TimeRange");
                var events = store.ServiceEvents(user, Number(data, "ServiceId"),
                    Store.FromEpoch(Number(days, "start")), Store.FromEpoch(Number(days, "end")),
                    TimeSpan.Parse(Text(hours, "start") ?? "00:00"), TimeSpan.Parse(Text(hours, "end") ?? "23:59:59"));
                return Reply(new
                {
                    AvailableEvents = events.Where(e => store.FreeSlots(e) > 0).Select(store.GymEvent),
                    WaitingListEvents = events.Where(e => store.FreeSlots(e) <= 0).Select(store.GymEvent)
                });
            });

            Bearer("/api/Booking/RequestSessionsBooking-an", (user, data, context) =>
            {
                var eventIds = Field(data, "EventIds");
                var ids = eventIds.ValueKind == JsonValueKind.Array ? eventIds.EnumerateArray().Select(id => id.GetInt64()).ToList() : new List<long>();
                return Reply(new { BookingResult = store.Book(user, Number(data, "SubscriptionId"), ids, Flag(data, "WaitingList")) });
            });

            Bearer("/api/Booking/GetNumSessionsPerYear-an", (user, data, context) =>
            {
                var year = (int)Number(data, "Year");
                var attended = seed.Bookings
                    .Where(b => b.UserId == user.Id && b.Attendance == Attendance.Presence && store.Class(b.ClassId).Start.Year == year)
                    .Select(b => store.Class(b.ClassId).Start.Month)
                    .ToList();
                return attended.Count == 0 ? Refuse("DataMissingError")
                    : Reply(new { Months = Enumerable.Range(1, 12).Select(month => attended.Count(m => m == month).ToString()) });
            });

            Bearer("/api/Booking/GetSessionsPerMonth-an", (user, data, context) =>
            {
                var year = (int)Number(data, "Year");
                var month = (int)Number(data, "Month");
                return Reply(new
                {
                    Sessions = seed.Bookings
                        .Where(b => b.UserId == user.Id && (b.Attendance == Attendance.Presence || b.Attendance == Attendance.Absence || b.Attendance == Attendance.Cancellation)
                            && store.Class(b.ClassId).Start.Year == year && store.Class(b.ClassId).Start.Month == month)
                        .Select(store.UserSession)
                });
            });

            Bearer("/api/Booking/GetCustomerMessages-an", (user, data, context) => Reply(new { Messages = store.Messages(user, Number(data, "LastCreationDate")) }));

            Bearer("/api/Booking/GetUserBarcode-an", (user, data, context) => Reply(new
            {
                BarcodeImage = string.IsNullOrEmpty(user.CardNumber) ? "" : Convert.ToBase64String(Documents.Barcode(user.CardNumber))
            }));

            Bearer("/api/Booking/GetGymProgram-an", (user, data, context) =>
                Reply(store.Files(seed.Files.Where(f => f.UserId == 0), BaseUrl(context))));

            Bearer("/api/Booking/GetPersonalizedFiles-an", (user, data, context) =>
                Reply(store.Files(seed.Files.Where(f => f.UserId == user.Id), BaseUrl(context))));

            Bearer("/api/Booking/GetTrainerDashboard-an", (user, data, context) => Reply(new
            {
                sessions = seed.Classes.Where(c => c.TrainerId == user.Id && c.Start >= DateTime.Today).OrderBy(c => c.Start).Select(store.GymEvent)
            }));

            Bearer("/api/Booking/GetSessionMembers-an", (user, data, context) =>
            {
                var gymClass = store.Class(Number(data, "SessionId"));
                if (gymClass == null)
                    return Refuse("NotFound");

                return Reply(new
                {
                    assignedTrainerId = gymClass.TrainerId,
                    members = seed.Bookings.Where(b => b.ClassId == gymClass.Id && b.Attendance != Attendance.Cancellation).Select(b => new
                    {
                        id = b.UserId,
                        name = store.UserById(b.UserId).Name,
                        attended = b.Attendance == Attendance.Presence,
                        isTrial = b.IsTrial,
                        isOnWaiting = b.Attendance == Attendance.WaitingList,
                        memberSessionId = b.Id
                    })
                });
            });

            Bearer("/api/Booking/SetSessionAttendance-an", (user, data, context) =>
            {
                var gymClass = store.Class(Number(data, "sessionId"));
                if (gymClass == null)
                    return Refuse("NotFound");

                var present = Field(data, "members").EnumerateArray().Where(m => Flag(m, "attended")).Select(m => Number(m, "memberSessionId")).ToList();
                foreach (var booking in seed.Bookings.Where(b => b.ClassId == gymClass.Id && b.Attendance != Attendance.Cancellation))
                {
                    // The members sent were present; the class's other booked members were not.
                    if (present.Contains(booking.Id))
                        booking.Attendance = Attendance.Presence;
                    else if (booking.Attendance != Attendance.WaitingList)
                        booking.Attendance = Attendance.Absence;
                }
                return Reply(new { });
            });

            Anonymous("/api/Booking/GetWebCompanies", (data, context) => Reply(new { companies = seed.Companies }));

            // The interest form's host; this stand-in serves it too.
            Anonymous("/api/mobileclientdata", (data, context) =>
            {
                foreach (var required in new[] { "GymId", "Name", "Surname", "Mobile", "Email" })
                    if (string.IsNullOrEmpty(Text(data, required)))
                        return Refuse("BadRequest", required + " is missing");

                store.Forms.Add(data);
                return Reply(new { });
            });

            // ---- Files fetched with a plain GET ----

            app.MapGet("/invoices/{invoiceId:int}.pdf", (int invoiceId) =>
            {
                lock (store)
                {
                    var owner = seed.Subscriptions.FirstOrDefault(s => s.Invoices.Any(i => i.InvoiceId == invoiceId));
                    if (owner == null)
                        return Results.NotFound();

                    var invoice = owner.Invoices.First(i => i.InvoiceId == invoiceId);
                    return Results.File(Documents.Pdf(
                        seed.Gym.GetProperty("name").GetString(),
                        $"Invoice {invoice.InvoiceCode}",
                        $"Date: {DateTime.Today.AddDays(invoice.Day):dd/MM/yyyy}",
                        $"Customer: {store.UserById(owner.UserId).Name}",
                        $"Subscription: {owner.Name}",
                        $"Total: {invoice.TotalAmount} EUR"), "application/pdf");
                }
            });

            app.MapGet("/files/{name}", (string name) =>
            {
                lock (store)
                {
                    var file = seed.Files.FirstOrDefault(f => f.Name == name);
                    return file == null ? Results.NotFound() : Results.File(Documents.Pdf(file.Title,
                        $"{DateTime.Today.AddDays(file.FromDay):dd/MM/yyyy} - {DateTime.Today.AddDays(file.ToDay):dd/MM/yyyy}"), "application/pdf");
                }
            });
        }
    }
}
