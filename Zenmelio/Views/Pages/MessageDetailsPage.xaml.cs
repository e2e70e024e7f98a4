namespace Zenmelio.Views.Pages {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MessageDetailsPage : Zenmelio.Views.Pages.ZenmelioPage<Zenmelio.ViewModels.Pages.MessageDetailsPageViewModel> {
        
        /// <summary>
        /// The date, title and HTML body labels all bind to the given message.
        /// </summary>
        public MessageDetailsPage(Zenmelio.Models.Message selectedMessage) {
            this.InitializeComponent();
            this.ViewModel.SelectedMessage = selectedMessage;
        }
    }
}
