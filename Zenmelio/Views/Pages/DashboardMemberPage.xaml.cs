using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Zenmelio.ViewModels.Pages;
using Zenmelio.Views.Controls;
using Zenmelio.Web;
using Xamarin.Forms;
using XForms = Xamarin.Forms;

using Zenmelio.Behaviors;

namespace Zenmelio.Views.Pages
{
    public partial class DashboardMemberPage : ZenmelioPage<DashboardMemberPageViewModel>
    {
        public DashboardMemberPage()
        {
            InitializeComponent();
            
            // Set the barcode zoom to its initial value
            barcode.Scale = 2;
            
            MessagingCenter.Subscribe<DashboardMemberPageViewModel, ObservableCollection<object>>(this, "Transition", (sender, arg) =>
            {
                // The message payload is positional: index 0 holds the transition type, 1 the
                // program data, 2 the personalized files.
                var transitionArg = arg[0] as TransitionType?;

                var parent = Parent as TransitionNavigationPage;

                var programArg = arg[1] as GymProgramResponseData;
                var filesArg = arg[2] as PersonalizedFilesResponseData;

                var programsArg = new ObservableCollection<object>();

                // ProgramsPage receives the program first and the files second, in the same order
                // as the message.
                programsArg.Add(programArg);
                programsArg.Add(filesArg);

                // Only a TransitionNavigationPage parent can carry the transition type, so without
                // one no page is pushed.
                if (parent != null)
                {
                    parent.TransitionType = transitionArg.Value;

                    Navigation.PushAsync(new ProgramsPage(programsArg));
                }
            }, null);
        }


        // Reset Image's scale, X and Y offsets.
        // Needed this here because otherwise, when the barcode is closed, it is still zoomed.
        void ImageButton_Clicked(object sender, System.EventArgs e)
        {
             barcode.Scale = 2; // Reset the current scale to the initial value
             barcode.TranslationX = 0; // Reset the X offset to the original value
             barcode.TranslationY = 0; // Reset the Y offset to the original value

             // Set the zoom behavior values to original values
             barcodeZoom.currentScale = 2;
             // These must match the barcode values above, or the next pinch starts from a stale
             // offset.
             barcodeZoom.xOffset = 0;
             barcodeZoom.yOffset = 0;
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so it never leaves the dashboard.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
