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
        GymProgramResponseData gymProgram;
        PersonalizedFilesResponseData personalizedFiles;

        public ProgramsPage(ObservableCollection<object> files)
        {
            NavigationPage.SetHasNavigationBar(this, false);
         
            InitializeComponent();

            // Position matters: index 0 must hold the gym program, index 1 the personalized files;
            // a wrong type becomes null, fewer than two items throws.
            gymProgram = files[0] as GymProgramResponseData;

            personalizedFiles = files[1] as PersonalizedFilesResponseData;

            ViewModel.gymProgram = gymProgram;

            ViewModel.personalizedFiles = personalizedFiles;

        }
    }
}
