/*
 * Shows a popup that offers to copy a list of gym events into a device calendar, starting from a
 * remembered calendar taken from static values on SessionBookingMessageViewModel. The constructor
 * decides which choices are visible: a direct add to the remembered calendar, or a list of
 * editable calendars. Either choice runs AddToCalendar, which finds the calendar by name, stores
 * that name in the settings row with key 1, and then adds one event per GymEvent. The popup is
 * dismissed right after the call starts.
 */
using Zenmelio.Database;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Plugin.Calendars;
using Plugin.Calendars.Abstractions;
using Pellavan.ApplicationBadge;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talrira.XForms.Database;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionBookingMessage : Xamarin.CommunityToolkit.UI.Views.Popup
    {
        /// <summary>
        /// Filled in the constructor with every device calendar. Only the ones that allow editing
        /// are bound to the list.
        /// </summary>
        private IList<Calendar> calendars;
        private List<GymEvent> Events;
        private string CalendarValue { get; set; }
        private string CalendarDisplayValue { get; set; }

        public SessionBookingMessage(List<GymEvent> events)
        {
            InitializeComponent();
            Events = events;

            this.CalendarValue = ViewModels.Pages.SessionBookingMessageViewModel.CalendarValue;
            this.CalendarDisplayValue = ViewModels.Pages.SessionBookingMessageViewModel.CalendarDisplayValue;

            // Without calendar permission, all three calendar choices are hidden.
            if (ViewModels.Pages.SessionBookingMessageViewModel.CalendarPermission)
            {
                try
                {
                    // A constructor cannot await, so it blocks on the calendar query. Any
                    // exception lands in the catch below, which hides the same three choices.
                    calendars = CrossCalendars.Current.GetCalendarsAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    this.calendarsList.ItemsSource = calendars.Where(w => w.CanEditEvents).ToList();
                    // With no remembered calendar, only the pick-a-calendar option shows.
                    // Otherwise the add-to-existing option and the button for choosing another
                    // calendar are shown.
                    if (string.IsNullOrEmpty(this.CalendarValue))
                    {
                        this.addNewCalendar.IsVisible = true;
                        this.addToExistingCalendar.IsVisible = false;
                        this.AddToNewCalendarButton.IsVisible = false;
                    }
                    else
                    {
                        this.addToExistingCalendarLabel.Text = "Προσθήκη στο " + this.CalendarDisplayValue;
                        this.addToExistingCalendar.IsVisible = true;
                        this.AddToNewCalendarButton.IsVisible = true;
                        this.addNewCalendar.IsVisible = false;
                    }
                }
                catch (Exception)
                {
                    this.addNewCalendar.IsVisible = false;
                    this.addToExistingCalendar.IsVisible = false;
                    this.AddToNewCalendarButton.IsVisible = false;
                }

            }
            else
            {
                this.addNewCalendar.IsVisible = false;
                this.addToExistingCalendar.IsVisible = false;
                this.AddToNewCalendarButton.IsVisible = false;
            }
        }

        private void Close_Tapped(object sender, EventArgs e)
        {
            this.Dismiss(null);
        }

        private void AddToNewCalendar_Tapped(object sender, EventArgs e)
        {
            // Swaps the action buttons for the calendar list. Picking an item there goes through
            // calendarsList_ItemSelected.
            this.buttonsGrid.IsVisible = false;
            this.calendarsGrid.IsVisible = true;
        }

        private void AddToExistingCalendar_Tapped(object sender, EventArgs e)
        {
            // AddToCalendar is async void, so Dismiss runs at once while the calendar work
            // continues.
            AddToCalendar(CalendarValue);
            this.Dismiss(null);
        }
        public async void AddToCalendar(string calendarName)
        {

            var storedCalendars = await CrossCalendars.Current.GetCalendarsAsync();
            // Matches on Name, and the first calendar with that name wins. If none matches, the
            // method returns before saving any setting or adding any event.
            var selectedCalendar = storedCalendars.FirstOrDefault(w => w.Name == calendarName);
            if (selectedCalendar == null)
            {
                return;
            }

            // The settings row with key 1 holds the chosen calendar's name in both Value and
            // SeccondValue. It is updated when present and inserted otherwise. A null result skips
            // saving, but the events are still added.
            EntityOperationResult<Settings> settingsResult = await SettingsManager.Current.Select(1).ConfigureAwait(false);

            if (settingsResult != null)
            {
                var settings = settingsResult.Data;
                if (settings != null)
                {
                    settings.Value = selectedCalendar.Name;
                    settings.SeccondValue = selectedCalendar.Name;
                    await SettingsManager.Current.Update(settings);
                }
                else
                {
                    settings = new Settings();
                    settings.PK = 1;
                    settings.Value = selectedCalendar.Name;
                    settings.SeccondValue = selectedCalendar.Name;
                    await SettingsManager.Current.Insert(settings);
                }
            }
            foreach (var item in Events)
            {
                // Each event lasts one hour from its Date and has one reminder two hours before
                // the start. For example, a 18:00 session ends at 19:00 and reminds at 16:00.
                CalendarEvent calendarEvent = new CalendarEvent
                {
                    Name = item.Name,
                    Start  = item.Date,
                    End = item.Date.AddHours(1),
                    Reminders = new List<CalendarEventReminder>
               {
                    new CalendarEventReminder
                    {
                        TimeBefore = new TimeSpan(2,0,0)
                    }
               }
                };

                await CrossCalendars.Current.AddOrUpdateEventAsync(selectedCalendar, calendarEvent);
            }
        }

        private void calendarsList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The handler can fire with a null item, for example when the selection is cleared.
            // That case is skipped so that no add or dismiss happens.
            if (e.SelectedItem != null)
            {
                var selectedItem = (Calendar)e.SelectedItem;
                AddToCalendar(selectedItem.Name);
                this.Dismiss(null);
            }
        }
    }

}
