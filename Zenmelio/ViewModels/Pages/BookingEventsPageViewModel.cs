/*
 * Lists events from the shared booking manager, lets the user pick some, confirms the choice and
 * submits a booking request. Setting SelectedAvailabilityIndex rebuilds the cell list from either
 * available or waiting-list events and passes it through the rule enforcer. BookingRequested
 * gathers the checked cells and asks for confirmation, then hands off to SendBookingRequest. That
 * method shows an alert for each outcome and offers a waiting-list retry when no slots remain. On
 * success it shows a popup and closes the modal. IsIdle is the condition of each command built
 * here and is cleared while navigation or a request is in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenmelio.Abstractions;
using Zenmelio.Booking;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.ViewModels.Controls;
using Zenmelio.Views.Pages;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Zenmelio.ViewModels.Pages
{
    public class BookingEventsPageViewModel : ZenmelioPageViewModel
    {
        private int selectedAvailabilityIndex;

        public string EventsString { get => Strings.EVENTS._; }
        public string ReserveString { get => Strings.RESERVE.Upper; }
        public string NoEventsString { get => Strings.NO_EVENTS.Upper; }
        public string BookingRuleInfo { get; set; }
        public bool NoAvailableEvents { get; set; }

        public Command CloseButtonCommand { get; set; }
        public Command BackButtonCommand { get; set; }
        public Command BookingButtonCommand { get; set; }
        public Command AvailabilityButtonCommand { get; set; }

        public List<BookingEventCellViewModel> SelectedCategoryEvents { get; set; }

        public Func<Task> ToastShowAction { get; set; }

        public IBookingRuleEnforcer RuleEnforcer { get; set; }

        /// <summary>
        /// Every assignment rebuilds the list, even one to the same value. New cell objects are
        /// created each time, so earlier selections are lost.
        /// </summary>
        public int SelectedAvailabilityIndex
        {
            get => selectedAvailabilityIndex;
            set
            {
                selectedAvailabilityIndex = value;
                UpdateSelectedEvents();
            }
        }

        public BookingEventsPageViewModel() : base()
        {
            CloseButtonCommand = new Command(ExitBookingSession, () => IsIdle);
            BackButtonCommand = new Command(NavigateBack, () => IsIdle);
            BookingButtonCommand = new Command(BookingRequested, () => IsIdle);

            // The enforcer comes from the booking manager at construction and is reused for every
            // rebuild.
            RuleEnforcer = GlobalsHelper.Current.BookingManager.ServiceRuleEnforcer;
            BookingRuleInfo = RuleEnforcer.RuleInfo;

            SelectedCategoryEvents = new List<BookingEventCellViewModel>();
        }

        private void UpdateSelectedEvents()
        {
            // Index 0 selects available events; any other value, such as 1 or -1, selects the
            // waiting list.
            var selectedEvents = SelectedAvailabilityIndex == 0 ? GlobalsHelper.Current.BookingManager.AvailableEvents : GlobalsHelper.Current.BookingManager.WaitingListEvents;

            // Clear runs before the new cells exist and Regulate runs after, so the enforcer is
            // only given the freshly built list.
            RuleEnforcer.Clear();

            SelectedCategoryEvents = selectedEvents.Select(e => new BookingEventCellViewModel { Event = e }).ToList();

            RuleEnforcer.Regulate(SelectedCategoryEvents);

            NoAvailableEvents = SelectedCategoryEvents.Count == 0;
            // The properties are plain auto-properties, so the view only updates through these
            // explicit notifications.
            OnPropertyChanged(nameof(NoAvailableEvents));
            OnPropertyChanged(nameof(SelectedCategoryEvents));
        }

        private async Task SendBookingRequest(List<GymEvent> events, bool waitingList)
        {
            // Random.Next excludes its upper bound, so the pause before the request is 200 to 999
            // ms.
            var wait = new Random().Next(200, 1000);
            IsIdle = false;
            await Task.Delay(wait);
            var response = await GlobalsHelper.Current.BookingManager.RequestBooking(events, waitingList);
            var message = BookingResultMessageFactory.GetMessage(response);

            if (response == BookingResultType.noTMO2DaysContinues)
            {
                await View.DisplayAlert(null, BookingResultMessageFactory.GetMessage(BookingResultType.noTMO2DaysContinues), "OK");
            }
            else if (response == BookingResultType.noTMO2ReservationsInWeek)
            {
                await View.DisplayAlert(null, BookingResultMessageFactory.GetMessage(BookingResultType.noTMO2ReservationsInWeek), "OK");
            }
            else if (response == BookingResultType.NoAvailableSlots)
            {
                // For a normal request the user is asked whether to join the waiting list, and yes
                // repeats the call with waitingList true. If that repeat also finds no slots, it
                // shows the failure message instead of asking again, so the recursion goes at most
                // one level deep.
                if (!waitingList)
                {
                    var addWaitinglist = await View.DisplayAlert(null, message, Strings.YES.Upper, Strings.NO.Upper);
                    if (addWaitinglist)
                    {
                        await SendBookingRequest(events, true);
                    }
                }
                else
                {
                    await View.DisplayAlert(null, BookingResultMessageFactory.GetMessage(BookingResultType.Failure), "OK");
                }
            }
            else if (response == BookingResultType.Success)
            {
                // The size is converted to device-independent units. For example, a width of 1080
                // px at density 3 gives 360, and a height of 2340 px gives 780 - 30 = 750.
                var screen = DeviceDisplay.MainDisplayInfo;

                var bookingMessage = new SessionBookingMessage(events)
                {
                    Size = new Size(screen.Width / screen.Density, (screen.Height / screen.Density) - 30)
                };
                await Application.Current.MainPage.Navigation.ShowPopupAsync(bookingMessage);
                ExitBookingSession();
            }
            else
            {
                await View.DisplayAlert(null, message, "OK");
            }
            IsIdle = true;
        }

        private async void BookingRequested()
        {
            // Only cells the user checked are sent, and they are unwrapped to their GymEvent.
            var events = SelectedCategoryEvents.Where(e => e.IsSelected).Select(e => e.Event).ToList();

            if (events.Count < 1)
            {
                await View.DisplayAlert(Strings.ERROR.Upper, Strings.NO_EVENTS_ARE_SELECTED._, "OK");
                return;
            }

            // One event shows its dd/MM/yyyy date and hours; several events show only their count.
            var confirmMessage = events.Count == 1 ? string.Format(Strings.BOOKING_SINGLE_CONFIRMATION._, events[0].Date.ToString("dd/MM/yyyy"), events[0].Hours) : string.Format(Strings.BOOKING_MULTIPLE_CONFIRMATION._, events.Count);

            if (await View.DisplayAlert(Strings.CONFIRM.Upper, confirmMessage, "OK", Strings.CANCEL.Upper))
            {
                // Index 1 marks the request as a waiting-list booking.
                await SendBookingRequest(events, SelectedAvailabilityIndex == 1);
            }
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            // Returning false makes the timer fire once, one second after the page appears. The
            // toast is shown only if available events exist and an action has been assigned.
            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                if ((GlobalsHelper.Current.BookingManager.AvailableEvents).Count > 0)
                {
                    ToastShowAction?.Invoke();
                }
                return false;
            });
        }

        /// <summary>
        /// Pops the whole modal booking flow, whereas NavigateBack pops a single page within it.
        /// </summary>
        private async void ExitBookingSession()
        {
            IsIdle = false;
            await Navigation.PopModalAsync();
            IsIdle = true;
        }

        private async void NavigateBack()
        {
            IsIdle = false;
            await Navigation.PopAsync();
            IsIdle = true;
        }
    }
}
