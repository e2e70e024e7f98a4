/*
 * Picks the cell layout for a future-session row: a session whose attendance is WaitingList gets
 * the waiting-list cell, and every other attendance value gets the booked cell.
 */
using Zenmelio.Models;
using Zenmelio.Views.Controls;
using Xamarin.Forms;

namespace Zenmelio.ViewModels.Pages
{
    public class FutureSessionCellDataTemplateSelector : DataTemplateSelector
    {
        private readonly DataTemplate bookedDataTemplate;
        private readonly DataTemplate waitingListDataTemplate;

        public FutureSessionCellDataTemplateSelector()
        {
            // Both templates are built once here and then reused for every row.
            bookedDataTemplate = new DataTemplate(() => new SessionBookedViewCell());
            waitingListDataTemplate = new DataTemplate(() => new SessionWaitingListViewCell());
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var session = item as UserSession;

            return session.UserAttendance != SessionAttendance.WaitingList ? bookedDataTemplate : waitingListDataTemplate;
        }
    }


}
