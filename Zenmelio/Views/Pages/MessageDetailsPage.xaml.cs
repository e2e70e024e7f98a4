/*
 * Page for a single message, which builds its compiled XAML layout and then gives the chosen
 * message to its view model.
 */
using Xamarin.Forms.Xaml;
using Zenmelio.Models;
using Zenmelio.ViewModels.Pages;

namespace Zenmelio.Views.Pages {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageDetailsPage : ZenmelioPage<MessageDetailsPageViewModel> {
        
        public MessageDetailsPage(Message selectedMessage) {
            this.InitializeComponent();
            // This runs after InitializeComponent, so the page's XAML elements already exist when
            // the view model gets the message.
            this.ViewModel.SelectedMessage = selectedMessage;
        }
    }
}
