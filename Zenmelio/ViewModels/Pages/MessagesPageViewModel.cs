/*
 * Backs the messages list page. Messages are fetched from the server, the newest creation date is
 * saved on the current user, the messages are inserted into the local store, and the list is
 * always rebuilt from that store, newest first. A refresh runs on tab focus or pull-to-refresh,
 * and appearing only reloads local data.
 */
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Xamarin.Forms;
using Zenmelio.Localization;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Threading.Tasks;
using Talrira.XForms.Database;
using Zenmelio.Web;
using Zenmelio.Database;
using Zenmelio.Helpers;
using System.Collections.Generic;
using System.Linq;

namespace Zenmelio.ViewModels.Pages
{
    public class MessagesPageViewModel : ZenmelioPageViewModel
    {
        private Message selectedMessage;

        public string Title { get; } = Strings.MESSAGES._;
        public string NoMessagesString { get { return Strings.NO_MESSAGES.Upper; } }

        /// <summary>
        /// If Messages is still null, Count is null, so the list does not count as empty.
        /// </summary>
        public bool DataListIsEmpty => Messages?.Count == 0;
        /// <summary>
        /// The list stays hidden while a load is running, because IsIdle is false then.
        /// </summary>
        public bool ListIsVisible => !DataListIsEmpty && IsIdle;

        public ObservableCollection<Message> Messages { get; set; }
        public ICommand RefreshCommand { get;  set; }
        public bool ListIsRefreshing { get; set; }
        public Message SelectedMessage
        {
            get => selectedMessage;
            // Choosing a message pushes its details page without awaiting the navigation.
            set
            {
                selectedMessage = value;
                if (selectedMessage != null)
                {
                    Navigation.PushAsync(new MessageDetailsPage(selectedMessage));
                }
            }
        }

        public MessagesPageViewModel()
        {
            RefreshCommand = new Command(async () => {
                await FetchMessages().ConfigureAwait(false);
            });
            // Raised once so the visibility binding is evaluated before any data has loaded.
            OnPropertyChanged(nameof(ListIsVisible));
        }

        public override void ViewReceivedTabFocus()
        {
            base.ViewReceivedTabFocus();
            // The fetch is started but not awaited, so focus handling returns immediately.
            FetchMessages().ConfigureAwait(false);
        }

        public async override void ViewAppearing()
        {
            base.ViewAppearing();
            await UpdateListData();
        }

        /// <summary>
        /// IsIdle is cleared during the fetch and set again by UpdateListData. ListIsRefreshing is
        /// reset up front so the pull-to-refresh indicator stops once the fetch has started.
        /// </summary>
        private async Task FetchMessages()
        {
            IsIdle = false;
            ListIsRefreshing = false;
            OnPropertyChanged(nameof(ListIsRefreshing));
            OnPropertyChanged(nameof(ListIsVisible));

            MessagesWebResponse result = await MessagesWebClient.Current.GetUserMessages();
            if (!result.ResultIsError)
            {
                await UpdateMessages(result.Data.Messages);
            }
            else
            {
                IsIdle = true;
                // A failed fetch is logged and reported, and the list still shows what is already
                // stored locally.
                Log.ToAppCenter(result);
                await View.DisplayAlert(
                    Strings.ERROR._,
                    Strings.GENERIC_DATA_FETCH_ERROR._,
                    "OK"
               );
                await UpdateListData();
            }
        }

        /// <summary>
        /// An empty list skips the user update and the insert but still reloads the list. For
        /// creation dates 5, 9 and 7, LastCreationDate becomes 9.
        /// </summary>
        private async Task UpdateMessages(List<Message> messages)
        {
            if (messages.Count > 0)
            {
                User user = GlobalsHelper.Current.User;
                user.LastCreationDate = messages.Max(message => message.CreationDate);
                await UserEntityManager.Current.Update(user);

                EntityOperationResult<bool> result = await MessagesEntityManager.Current.InsertMessages(messages);
                if (result.ResultIsError)
                {
                    IsIdle = true;
                    await View.DisplayAlert(Strings.ERROR.Upper, Strings.GENERIC_ERROR._, "OK");
                }
            }
            await UpdateListData();
        }

        /// <summary>
        /// Rebuilds Messages from the local store sorted by descending creation date; dates 5, 9
        /// and 7 display as 9, 7, 5. On error the previous collection is kept, and the three
        /// notifications below fire in either case.
        /// </summary>
        private async Task UpdateListData()
        {
            IsIdle = false;
            EntityOperationResult<List<Message>> result = await MessagesEntityManager.Current.GetUserMessages();
            IsIdle = true;

            if (!result.ResultIsError)
            {
                Messages = new ObservableCollection<Message>(result.Data.OrderByDescending(message => message.CreationDate));
            }
            else
            {
                await View.DisplayAlert(
                    Strings.ERROR.Upper,
                    Strings.GENERIC_ERROR._,
                    "OK"
                );
            }
            OnPropertyChanged(nameof(Messages));
            OnPropertyChanged(nameof(DataListIsEmpty));
            OnPropertyChanged(nameof(ListIsVisible));
        }
    }
}
