/*
 * Search page bound to BookingSearchPageViewModel that hides the navigation bar, re-applies
 * safe-area padding on every layout pass, and on Android swaps the services picker's title colour
 * on focus changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Zenmelio.Helpers;
using Talrira.XForms.Mvvm;
using Zenmelio.ViewModels.Pages;

namespace Zenmelio.Views.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BookingSearchPage : BaseContentPage<BookingSearchPageViewModel>
	{
        public BookingSearchPage ()
		{
            // The navigation bar is hidden before the XAML loads.
            SetValue(NavigationPage.HasNavigationBarProperty, false);
			InitializeComponent();
		}

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            base.LayoutChildren(x, y, width, height);

            // Padding is set after base layout, so each layout pass uses freshly computed safe
            // insets.
            Padding = ViewHelper.Current.GetSafePagePadding(this);
        }

        private void servicesPicker_Focused(object sender, FocusEventArgs e)
        {
            // Only Android is affected; the title turns black while focused.
            if (Device.RuntimePlatform == Device.Android)
                servicesPicker.TitleColor = Color.Black;
        }

        private void servicesPicker_Unfocused(object sender, FocusEventArgs e)
        {
            // White is restored on Android when focus leaves.
            if (Device.RuntimePlatform == Device.Android)
                servicesPicker.TitleColor = Color.White;
        }
    }
}
