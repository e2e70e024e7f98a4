using System;
using Xamarin.Forms;

namespace Talrira.XForms.Mvvm
{
    public partial class BaseContentPage<TViewModel> : IDisposable
        where TViewModel : BaseContentPageViewModel
    {
        public void Dispose()
        {
            Dispose(true);
        }

        ~BaseContentPage()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            { 
                // Clears the view model's back reference to this page.
                this.ViewModel.Dispose();
            }
        }
    }
}
