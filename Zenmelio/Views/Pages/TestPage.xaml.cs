/*
 * Builds a Xamarin.Forms page that gives itself a new VM as its binding context, loads its XAML
 * layout, and then announces a change to DataSource. DataSource returns a fixed list of twelve
 * Payment entries.
 */
using Zenmelio.Helpers;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPage : ContentPage
    {
        /// <summary>
        /// Each read runs the getter again and returns a new ObservableCollection, so changes made
        /// to a returned collection are not kept for the next read.
        /// </summary>
        public ObservableCollection<Models.Payment> DataSource
        {
            get
            {
                // All twelve entries have the same TotalAmount string, and the last nine share one
                // DueDate value.
                return new ObservableCollection<Models.Payment>
                {
                    new Models.Payment
                    {
                        DueDate = 1537727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1537827003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1537927003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    },
                    new Models.Payment
                    {
                        DueDate = 1538727003,
                        TotalAmount = "70.65"
                    }
                };
            }
        }
        /// <summary>
        /// The as cast yields null instead of throwing when BindingContext holds an object that is
        /// not a VM.
        /// </summary>
        public VM ViewModel => BindingContext as VM;
        public TestPage()
        {
            // Set before InitializeComponent, so the context is already in place when the XAML is
            // loaded.
            BindingContext = new VM();
            InitializeComponent();
            // Raised after the layout is loaded, so anything listening for DataSource changes on
            // this page reads the getter again and gets a fresh collection.
            OnPropertyChanged("DataSource");
        }
    }
}
