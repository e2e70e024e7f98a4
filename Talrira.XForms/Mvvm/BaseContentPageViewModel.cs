/*
 * A base view model: a bindable object with an IsIdle flag (default true) and a settable page
 * reference. Its empty virtual hooks are called by BaseContentPage when the page appears,
 * disappears or gets a back press.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace Talrira.XForms.Mvvm
{
    public class BaseContentPageViewModel : BindableObject
    {
        public static readonly BindableProperty IsIdleProperty = BindableProperty.Create(nameof(IsIdle), typeof(bool), typeof(BaseContentPageViewModel), true, BindingMode.OneWay);

        public ContentPage View { get; set; }

        /// <summary>
        /// Null while View is unset or after Dispose clears it.
        /// </summary>
        public INavigation Navigation => (this.View as NavigableElement)?.Navigation;

        public bool IsIdle
        {
            get => (bool)GetValue(IsIdleProperty);
            set => SetValue(IsIdleProperty, value);
        }

        public virtual void ViewAppearing()
        {
        }

        public virtual void ViewDisappearing()
        {
        }

        public virtual void BackPressed()
        {
        }

        public virtual void Dispose()
        {
            this.View = null;
        }
    }
}
