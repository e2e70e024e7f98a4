// Stand-in for the club's back office: its data, loaded from seed.json and kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Zenmelio.BackOffice
{
    public static class Attendance
    {
        public const int Pending = 0, Presence = 1, Absence = 2, Cancellation = 3, WaitingList = 4;
    }

    public class User
    {
        public long Id { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public int MemberSince { get; set; }
        public string Email { get; set; }
        public string CardNumber { get; set; }
        public bool Blocked { get; set; }
        public bool MustChangePassword { get; set; }
        public string Salt { get; set; }
        public string PasswordHash { get; set; }
        /// <summary>Epoch seconds of the last password change, 0 if never.</summary>
        public long PasswordChanged { get; set; }
    }

    public class Service
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int NumSubServices { get; set; } = 1;
        public List<long> Parts { get; set; } = new List<long>();
    }

    public class GymClass
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long ServiceId { get; set; }
        public int Day { get; set; }
        public string Time { get; set; }
        public int Capacity { get; set; }
        public long TrainerId { get; set; }
        public DateTime Start => DateTime.Today.AddDays(Day) + TimeSpan.Parse(Time);
    }

    public class Booking
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public long ClassId { get; set; }
        public long SubscriptionId { get; set; }
        public int Attendance { get; set; }
        public bool IsTrial { get; set; }
    }

    public class Payment
    {
        public long Id { get; set; }
        public string TotalAmount { get; set; }
        public string PaidAmount { get; set; }
        public int DueDay { get; set; }
    }

    public class Invoice
    {
        public long Id { get; set; }
        public int InvoiceId { get; set; }
        public string InvoiceCode { get; set; }
        public int Day { get; set; }
        public string TotalAmount { get; set; }
    }

    public class Subscription
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string TotalCost { get; set; }
        public double TotalSessions { get; set; }
        public int StartDay { get; set; }
        public int EndDay { get; set; }
        public bool IsOpen { get; set; }
        public bool IsPriviledged { get; set; }
        public List<long> Services { get; set; } = new List<long>();
        public List<string> Rules { get; set; } = new List<string>();
        public List<Payment> Payments { get; set; } = new List<Payment>();
        public List<Invoice> Invoices { get; set; } = new List<Invoice>();
    }

    public class Message
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
        public int Day { get; set; }
    }

    public class FileEntry
    {
        public long Id { get; set; }
        /// <summary>0 for the gym's program, else the member the file is for.</summary>
        public long UserId { get; set; }
        public int Type { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public int FromDay { get; set; }
        public int ToDay { get; set; }
    }

    public class Questionnaire
    {
        public long Id { get; set; }
        public long UserId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public int? SessionDay { get; set; }
        public bool SessionReview { get; set; }
        public List<JsonElement> Questions { get; set; } = new List<JsonElement>();
        /// <summary>The member's answers, or refusals; null while pending.</summary>
        public JsonElement? Answers { get; set; }
    }

    public class Token
    {
        public long UserId { get; set; }
        public string Device { get; set; }
        public DateTime Expires { get; set; }
    }

    public class TokenPair
    {
        public string AccessToken { get; set; }
        public long AccessTokenDateExpire { get; set; }
        public string RefreshToken { get; set; }
        public long RefreshTokenDateExpire { get; set; }
    }

    public class Seed
    {
        public Dictionary<string, string> Versions { get; set; }
        public JsonElement Gym { get; set; }
        public List<User> Users { get; set; }
        public List<Service> Services { get; set; }
        public List<GymClass> Classes { get; set; }
        public List<Booking> Bookings { get; set; }
        public List<Subscription> Subscriptions { get; set; }
        public List<Message> Messages { get; set; }
        public List<FileEntry> Files { get; set; }
        public List<Questionnaire> Questionnaires { get; set; }
        public List<JsonElement> Companies { get; set; }
    }

    /// <summary>
    /// Everything the back office knows. Every request works on it under its lock.
    /// </summary>
    public class Store
    {
        static readonly DateTime EpochStart = new DateTime(1970, 1, 1);

        public Store(string seedPath, TimeSpan accessTokenLifetime)
        {
            Seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), new JsonSerializerOptions(JsonSerializerDefaults.Web));
            AccessTokenLifetime = accessTokenLifetime;
        }

        public Seed Seed { get; }
        public TimeSpan AccessTokenLifetime { get; }
        public TimeSpan RefreshTokenLifetime { get; } = TimeSpan.FromDays(30);
        public Dictionary<string, Token> AccessTokens { get; } = new Dictionary<string, Token>();
        public Dictionary<string, Token> RefreshTokens { get; } = new Dictionary<string, Token>();
        /// <summary>The requests the app logged (logrequests).</summary>
        public List<JsonElement> Logs { get; } = new List<JsonElement>();
        /// <summary>The interest forms received.</summary>
        public List<JsonElement> Forms { get; } = new List<JsonElement>();

        /// <summary>Local wall-clock time as epoch seconds, as the app reads them.</summary>
        public static long Epoch(DateTime time) => (long)(time - EpochStart).TotalSeconds;
        public static DateTime FromEpoch(long seconds) => EpochStart.AddSeconds(seconds);
        public static long Day(int offset) => Epoch(DateTime.Today.AddDays(offset));

        public static string Hash(string salt, string password) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(salt + password))).ToLowerInvariant();

        public User UserByName(string username) =>
            Seed.Users.FirstOrDefault(u => string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase));

        public User UserById(long id) => Seed.Users.FirstOrDefault(u => u.Id == id);

        public GymClass Class(long id) => Seed.Classes.FirstOrDefault(c => c.Id == id);

        // ---- tokens ----

        public TokenPair IssueTokens(User user, string device)
        {
            var access = NewToken(AccessTokens, user, device, AccessTokenLifetime);
            var refresh = NewToken(RefreshTokens, user, device, RefreshTokenLifetime);
            return new TokenPair
            {
                AccessToken = access,
                AccessTokenDateExpire = Epoch(AccessTokens[access].Expires),
                RefreshToken = refresh,
                RefreshTokenDateExpire = Epoch(RefreshTokens[refresh].Expires)
            };
        }

        static string NewToken(Dictionary<string, Token> tokens, User user, string device, TimeSpan lifetime)
        {
            var value = Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
            tokens[value] = new Token { UserId = user.Id, Device = device, Expires = DateTime.Now + lifetime };
            return value;
        }

        /// <summary>The user a valid, unexpired access token belongs to, else null.</summary>
        public User UserByAccessToken(string token) =>
            token != null && AccessTokens.TryGetValue(token, out var found) && found.Expires > DateTime.Now ? UserById(found.UserId) : null;

        /// <summary>Checks the refresh token, retires it and the old access token, and issues new ones.</summary>
        public TokenPair Refresh(string accessToken, string refreshToken)
        {
            if (refreshToken == null || !RefreshTokens.TryGetValue(refreshToken, out var found) || found.Expires <= DateTime.Now)
                return null;

            RefreshTokens.Remove(refreshToken);
            if (accessToken != null)
                AccessTokens.Remove(accessToken);
            return IssueTokens(UserById(found.UserId), found.Device);
        }

        public void Logout(string device)
        {
            foreach (var tokens in new[] { AccessTokens, RefreshTokens })
                foreach (var key in tokens.Where(t => t.Value.Device == device).Select(t => t.Key).ToList())
                    tokens.Remove(key);
        }

        // ---- classes and bookings ----

        static bool TakesSlot(Booking booking) =>
            booking.Attendance == Attendance.Pending || booking.Attendance == Attendance.Presence || booking.Attendance == Attendance.Absence;

        public int FreeSlots(GymClass gymClass) =>
            gymClass.Capacity - Seed.Bookings.Count(b => b.ClassId == gymClass.Id && TakesSlot(b));

        /// <summary>Sessions a subscription has used: booked, attended or missed.</summary>
        public int UsedSessions(Subscription subscription) =>
            Seed.Bookings.Count(b => b.SubscriptionId == subscription.Id && TakesSlot(b));

        public object GymEvent(GymClass c) => new
        {
            id = c.Id,
            name = c.Name,
            startDate = Epoch(c.Start),
            serviceId = c.ServiceId,
            AvailableSlots = Math.Max(0, FreeSlots(c))
        };

        public object UserSession(Booking b)
        {
            var c = Class(b.ClassId);
            return new
            {
                id = b.Id,
                name = c.Name,
                startDate = Epoch(c.Start),
                serviceId = c.ServiceId,
                AvailableSlots = Math.Max(0, FreeSlots(c)),
                UserId = b.UserId,
                GymEventId = c.Id,
                IsTrial = b.IsTrial,
                isOnWaiting = b.Attendance == Attendance.WaitingList,
                UserAttendance = b.Attendance
            };
        }

        /// <summary>The member's booked and waiting-list sessions from today on.</summary>
        public List<Booking> FutureBookings(User user) => Seed.Bookings
            .Where(b => b.UserId == user.Id && (b.Attendance == Attendance.Pending || b.Attendance == Attendance.WaitingList) && Class(b.ClassId).Start >= DateTime.Today)
            .OrderBy(b => Class(b.ClassId).Start)
            .ToList();

        public bool Cancel(User user, long bookingId)
        {
            var booking = Seed.Bookings.FirstOrDefault(b => b.Id == bookingId && b.UserId == user.Id);
            if (booking == null || (booking.Attendance != Attendance.Pending && booking.Attendance != Attendance.WaitingList))
                return false;

            // The slot is free again, or the place on the waiting list is given up.
            booking.Attendance = Attendance.Cancellation;
            return true;
        }

        /// <summary>Events of a service (or of its parts) in the days and hours asked, from now on.</summary>
        public List<GymClass> ServiceEvents(User user, long serviceId, DateTime fromDay, DateTime toDay, TimeSpan fromTime, TimeSpan toTime)
        {
            var service = Seed.Services.FirstOrDefault(s => s.Id == serviceId);
            if (service == null)
                return new List<GymClass>();

            var serviceIds = new HashSet<long>(service.Parts) { service.Id };
            return Seed.Classes
                .Where(c => serviceIds.Contains(c.ServiceId) && c.Start > DateTime.Now
                    && c.Start.Date >= fromDay.Date && c.Start.Date <= toDay.Date
                    && c.Start.TimeOfDay >= fromTime && c.Start.TimeOfDay <= toTime
                    && !Seed.Bookings.Any(b => b.ClassId == c.Id && b.UserId == user.Id && b.Attendance != Attendance.Cancellation))
                .OrderBy(c => c.Start)
                .ToList();
        }

        /// <summary>
        /// Books the classes on the subscription, or refuses with the reason the app shows. Full
        /// classes take a place on the waiting list when it is asked for.
        /// </summary>
        public string Book(User user, long subscriptionId, List<long> classIds, bool waitingList)
        {
            var subscription = Seed.Subscriptions.FirstOrDefault(s => s.Id == subscriptionId && s.UserId == user.Id && s.IsOpen);
            var classes = classIds.Select(Class).ToList();
            if (subscription == null || classes.Count == 0 || classes.Any(c => c == null || c.Start <= DateTime.Now)
                || classes.Any(c => Seed.Bookings.Any(b => b.ClassId == c.Id && b.UserId == user.Id && b.Attendance != Attendance.Cancellation)))
                return "Failure";

            var full = classes.Where(c => FreeSlots(c) <= 0).ToList();
            if (full.Count > 0 && !waitingList)
                return "NoAvailableSlots";

            var booked = classes.Except(full).ToList();
            if (subscription.Type == 1 && UsedSessions(subscription) + booked.Count > subscription.TotalSessions)
                return "NumberOfAllowedSessionsExceeded";

            var days = Seed.Bookings
                .Where(b => b.UserId == user.Id && TakesSlot(b))
                .Select(b => Class(b.ClassId).Start.Date)
                .Concat(booked.Select(c => c.Start.Date))
                .Distinct()
                .ToList();
            foreach (var day in booked.Select(c => c.Start.Date))
            {
                if (subscription.Rules.Contains("NoTwoDaysInARow") && (days.Contains(day.AddDays(-1)) || days.Contains(day.AddDays(1))))
                    return "noTMO2DaysContinues";

                var weekStart = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
                if (subscription.Rules.Contains("MaxTwoDaysPerWeek") && days.Count(d => d >= weekStart && d < weekStart.AddDays(7)) > 2)
                    return "noTMO2ReservationsInWeek";
            }

            var nextId = Seed.Bookings.Max(b => b.Id);
            foreach (var c in classes)
            {
                Seed.Bookings.Add(new Booking
                {
                    Id = ++nextId,
                    UserId = user.Id,
                    ClassId = c.Id,
                    SubscriptionId = subscription.Id,
                    Attendance = full.Contains(c) ? Attendance.WaitingList : Attendance.Pending
                });
            }
            return "Success";
        }

        // ---- subscriptions ----

        public object SubscriptionJson(Subscription s, bool withInvoices)
        {
            var fields = new Dictionary<string, object>
            {
                ["id"] = s.Id,
                ["Name"] = s.Name,
                ["Type"] = s.Type,
                ["TotalCost"] = s.TotalCost,
                ["TotalSessions"] = s.TotalSessions,
                ["AttendedSessions"] = UsedSessions(s),
                ["StartDate"] = Day(s.StartDay),
                ["EndDate"] = Day(s.EndDay),
                ["IsOpen"] = s.IsOpen,
                ["IsPriviledged"] = s.IsPriviledged
            };
            if (withInvoices)
                fields["Invoices"] = s.Invoices.Select(i => new { id = i.Id, i.InvoiceId, i.InvoiceCode, InvoiceDate = Day(i.Day), i.TotalAmount });
            else
                fields["Payments"] = s.Payments.Select((p, index) => new { id = p.Id, Order = index + 1, p.TotalAmount, p.PaidAmount, DueDate = Day(p.DueDay) });
            return fields;
        }

        public IEnumerable<Subscription> Subscriptions(User user) => Seed.Subscriptions.Where(s => s.UserId == user.Id);

        public Invoice Invoice(User user, int invoiceId) =>
            Subscriptions(user).SelectMany(s => s.Invoices).FirstOrDefault(i => i.InvoiceId == invoiceId);

        /// <summary>The day the back office opened: messages keep the creation dates they had then.</summary>
        readonly DateTime opened = DateTime.Today;

        /// <summary>The user's messages created after the app's watermark (all of them for -1).</summary>
        public IEnumerable<object> Messages(User user, long lastCreationDate) => Seed.Messages
            .Where(m => m.UserId == user.Id)
            .Select(m => new { id = m.Id, m.Title, m.Body, CreationDate = Epoch(opened.AddDays(m.Day)) })
            .Where(m => m.CreationDate > lastCreationDate);

        public object Files(IEnumerable<FileEntry> files, string baseUrl)
        {
            var list = files.Select(f => new
            {
                id = f.Id,
                f.Type,
                DateFrom = DateTime.Today.AddDays(f.FromDay).ToString("dd/MM/yyyy"),
                DateTo = DateTime.Today.AddDays(f.ToDay).ToString("dd/MM/yyyy"),
                FilePath = $"{baseUrl}/files/{f.Name}"
            }).ToList();
            return new { TotalCount = list.Count, Files = list };
        }
    }
}
