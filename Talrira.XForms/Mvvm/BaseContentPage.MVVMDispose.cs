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
            GC.SuppressFinalize(this);
        }

        ~BaseContentPage()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            { 
                // Clears the view model's back reference to this page, if it still has one.
                this.ViewModel?.Dispose();
            }
        }
    }
}
