/*
 * Backs the page showing a single message. When a message is assigned, it is marked read and
 * saved; the page also offers going back and a confirmed delete. Both commands are gated on
 * IsIdle, which is cleared while the delete runs.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Zenmelio.Database;
using Zenmelio.Localization;
using Zenmelio.Models;
using Xamarin.Forms;

using Talrira.XForms.Database;

namespace Zenmelio.ViewModels.Pages
{
    public class MessageDetailsPageViewModel : ZenmelioPageViewModel
    {
        private Message selectedMessage;
        public ICommand BackButtonCommand { get; set; }
        public ICommand DeleteButtonCommand { get; set; }
        public Message SelectedMessage
        {
            get => selectedMessage;
            // A null value is stored but raises no change notification. A non-null unread message
            // is marked read as soon as it is assigned.
            set
            {
                selectedMessage = value;
                if (selectedMessage != null)
                {
                    OnPropertyChanged(nameof(SelectedMessage));
                    if (!SelectedMessage.IsRead)
                    {
                        MarkSelectedMessageAsRead();
                    }
                }
            }
        }

        public string Title { get; } = Strings.MESSAGES._;

        public MessageDetailsPageViewModel()
        {
            BackButtonCommand = new Command(
                execute: async () => await Navigation.PopAsync(),
                canExecute: () => IsIdle
            );

            DeleteButtonCommand = new Command(
                execute: async () => await DeleteRequest(),
                canExecute: () => IsIdle
            );
        }

        /// <summary>
        /// Returns without action if the user cancels the confirmation. On success, the page pops
        /// back to the list; on failure, it shows an error and stays.
        /// </summary>
        private async Task DeleteRequest()
        {
            if (!await View.DisplayAlert(Strings.ATTENTION._,Strings.CONFIRM_MESSAGE_DELETION._, "OK", Strings.CANCEL._))
            {
                return;
            }

            IsIdle = false;
            EntityOperationResult<bool> result = await MessagesEntityManager.Current.Delete(SelectedMessage);
            IsIdle = true;

            if (!result.ResultIsError)
            {
                await View.DisplayAlert(Strings.SUCCESS._, Strings.MESSAGE_DELETION_SUCCESS._, "OK");
                await Navigation.PopAsync();
            }
            else 
            {
                await View.DisplayAlert(Strings.ERROR._, Strings.GENERIC_ERROR._, "OK");
            }
        }

        /// <summary>
        /// IsRead is set in memory before the update is awaited. Since this is async void, the
        /// setter that calls it does not wait for the save.
        /// </summary>
        private async void MarkSelectedMessageAsRead()
        {
            SelectedMessage.IsRead = true;
            await MessagesEntityManager.Current.Update(SelectedMessage);
        }
    }
}
