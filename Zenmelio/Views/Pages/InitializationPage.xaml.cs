/*
 * Code-behind for a XAML-compiled page typed to InitializationPageViewModel through the generic
 * ZenmelioPage base.
 */
using Zenmelio.Models;
using Zenmelio.ViewModels.Pages;
using Syncfusion.Licensing;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitializationPage : ZenmelioPage<InitializationPageViewModel>
    {
        #region Constructors
        public InitializationPage()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            this.InitializeComponent();
        }
        #endregion
    }
}
