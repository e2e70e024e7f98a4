using Xamarin.Forms.Xaml;
using Zenmelio.ViewModels.Pages;

namespace Zenmelio.Views.Pages
{
    /// <summary>
    /// Second step of a booking: the events the search found, free or full, to pick as the
    /// service's rule allows and reserve.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingEventsPage : ZenmelioPage<BookingEventsPageViewModel>
    {
        public BookingEventsPage()
        {
            InitializeComponent();
        }
    }
}
