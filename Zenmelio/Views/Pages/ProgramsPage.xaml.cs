/*
 * Hides the navigation bar, builds the page from XAML, and passes the first two items of the given
 * collection to the view model as a gym program and personalized files.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Zenmelio.Web;
using Zenmelio.ViewModels.Pages;
using System.Collections.ObjectModel;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProgramsPage : ZenmelioPage<ProgramsPageViewModel>
    {
        /// <summary>
        /// The collection must hold at least two items, program first and files second, or the
        /// indexing below throws.
        /// </summary>
        public ProgramsPage(ObservableCollection<object> files)
        {
            NavigationPage.SetHasNavigationBar(this, false);
         
            InitializeComponent();

            // With "as", an item of the wrong type gives null instead of throwing.
            ViewModel.gymProgram = files[0] as GymProgramResponseData;

            ViewModel.personalizedFiles = files[1] as PersonalizedFilesResponseData;

        }
    }
}
