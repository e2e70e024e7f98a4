/*
 * Start page code-behind whose generic base is parameterized by StartPageViewModel.
 */
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    public partial class StartPage : ZenmelioPage<ViewModels.Pages.StartPageViewModel>
    {
        public StartPage()
        {
            // Builds the XAML-declared elements; they are unset until this runs.
            InitializeComponent();
        }
    }
}
