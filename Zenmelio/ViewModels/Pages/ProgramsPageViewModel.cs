/*
 * View model for a page that shows the member's gym program, diet files and personal program, and
 * opens any of them for download. The caller fills the public gymProgram and personalizedFiles
 * fields; each time the view appears, SetFiles turns them into the bound File properties and
 * availability flags. Those are plain auto-properties, so SetFiles raises each change notification
 * itself. OpenFile rewrites the path tapped in the view and passes it to the platform IDownloader
 * found through DependencyService.
 */
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Views.Pages;
using Zenmelio.Web;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Zenmelio.ViewModels.Pages
{
    public class ProgramsPageViewModel : ZenmelioPageViewModel
    {
        public GymProgramResponseData gymProgram;
        public PersonalizedFilesResponseData personalizedFiles;
        public string Title => Strings.MY_PROGRAMS._;
        private ObservableCollection<File> diets { get; set; }
        public ObservableCollection<File> Diets { get => diets; set { diets = value; OnPropertyChanged("Diets"); } }
        public File GymProgram { get; set; }
        public File PersonalProgram { get; set; }
        public bool IsGymProgramAvailable { get; set; }
        public bool IsPersonalProgramAvailable { get; set; }
        public bool AreDietProgramsTwo { get; set; }
        public bool IsDietProgramAvailable { get; set; }
        public Command CloseButtonCommand { get; set; }
        public Command<string> OpenFileCommand { get; set; }

        public ProgramsPageViewModel()
        {
            // The close button can only run while the view model is idle, and ExitBookingSession
            // clears IsIdle until the pop finishes.
            CloseButtonCommand = new Command(ExitBookingSession, () => IsIdle);
            OpenFileCommand = new Command<string>(OpenFile);
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();

            SetFiles();
        }

        private async void ExitBookingSession()
        {
            IsIdle = false;
            await Navigation.PopAsync();
            IsIdle = true;
        }

        /// <summary>
        /// These flags are only ever set to true here, and nothing here clears them, so a value
        /// shown once stays shown.
        /// </summary>
        private void SetFiles()
        {
            // A null gymProgram makes the lifted comparison false, so the block is skipped; a
            // positive TotalCount is taken to mean Files has at least one entry.
            if (gymProgram?.TotalCount > 0)
            {
                IsGymProgramAvailable = true;

                GymProgram = gymProgram.Files[0];

                OnPropertyChanged("IsGymProgramAvailable");
                OnPropertyChanged("GymProgram");
            }

            if (personalizedFiles?.TotalCount > 0)
            {
                // Files of Type 1 are diets; every one of them is listed.
                var dietsList = personalizedFiles.Files.Where(x => x.Type == 1);
                if (dietsList != null && dietsList.Any())
                {
                    Diets = new ObservableCollection<File>(dietsList);
                    IsDietProgramAvailable = true;
                    OnPropertyChanged("IsDietProgramAvailable");

                    // Becomes true for two or more diet files, not only for exactly two.
                    if (Diets.Count > 1)
                    {
                        AreDietProgramsTwo = true;
                        OnPropertyChanged("AreDietProgramsTwo");
                    }
                }

                // Only the first file of Type 2 is used as the personal program; any others are
                // ignored.
                var personalProgram = personalizedFiles.Files.Where(x => x.Type == 2).FirstOrDefault();
                if (personalProgram != null)
                {
                    IsPersonalProgramAvailable = true;

                    PersonalProgram = personalProgram;

                    OnPropertyChanged("IsPersonalProgramAvailable");
                    OnPropertyChanged("PersonalProgram");
                }
            }
        }

        /// <summary>
        /// A null path means the tapped entry has no file, so an alert is shown and no download
        /// starts.
        /// </summary>
        private async void OpenFile(string filePath)
        {
            if (filePath == null)
            {
                await View.DisplayAlert(null, "Δεν υπάρχει διαθέσιμο PDF.", "OK");
                return;
            }

            IsIdle = false;

            // A trailing "0" is replaced by "1" (for example "x?dl=0" becomes "x?dl=1"). A path
            // ending in "f" gets "?dl=1" appended ("a.pdf" becomes "a.pdf?dl=1"). Any other path
            // is left as is.
            var numChanger = "1";
            if (filePath.EndsWith("0"))
            {
                filePath = filePath.Remove(filePath.Length - 1);
                filePath = filePath.Insert(filePath.Length, numChanger);
            }
            else if (filePath.EndsWith("f"))
            {
                var dropBoxAPICode = "?dl=1";
                filePath = filePath.Insert(filePath.Length, dropBoxAPICode);
            }

            await DependencyService.Get<IDownloader>().DownloadFile(filePath, null, null);

            IsIdle = true;
        }
    }
}
