/*
 * A generic base page that creates a TViewModel and makes it the BindingContext, with a back
 * reference to this page. It then passes its appearing, disappearing and back-button events on to
 * that view model.
 */
using System;
using Xamarin.Forms;

namespace Talrira.XForms.Mvvm
{
    public partial class BaseContentPage<TViewModel> : ContentPage
        where TViewModel : BaseContentPageViewModel
    {
        public BaseContentPage()
        {
            InitializeViewModel();
        }


        protected virtual void InitializeViewModel()
        {
            this.ViewModel = Activator.CreateInstance<TViewModel>();
            this.ViewModel.View = this;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Makes this page the static Navigator's target whenever it appears.
            Navigator.CurrentPage = this;

            this.ViewModel?.ViewAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            this.ViewModel?.ViewDisappearing();
        }

        protected virtual bool OnBackPressed()
        {
            this.ViewModel?.BackPressed();

            return false;
        }

        protected override bool OnBackButtonPressed()
        {
            return OnBackPressed();
        }

        public TViewModel ViewModel
        {
            // Reads null if BindingContext is later set to another type, which is why the calls
            // above use null checks.
            get => BindingContext as TViewModel;
            private set => BindingContext = value;
        }
    }
}
