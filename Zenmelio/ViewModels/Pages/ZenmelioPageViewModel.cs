#region -- Using Statements --
using System.Collections.Generic;
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Talrira.XForms.Mvvm;
#endregion

namespace Zenmelio.ViewModels.Pages
{
    /// <summary>
    /// Zenmelio common based class for all page view models
    /// </summary>
    /// <seealso cref="Talrira.XForms.Mvvm.BaseContentPageViewModel" />
    /// <seealso cref="Zenmelio.Abstractions.ILocalizable" />
    public class ZenmelioPageViewModel : BaseContentPageViewModel, ILocalizable
    {
        /// <summary>
        /// Gets the localization dependent properties.
        /// </summary>
        /// <value>The localization dependent properties.</value>
        protected virtual List<string> LocaleDependentProperties
        {
            get;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="ZenmelioPageViewModel"/> class.
        /// </summary>
        public ZenmelioPageViewModel()
        {
            // Registering in the constructor means every page model is subscribed to locale
            // changes until it is disposed.
            LocaleManager.Register(this);
        }

        /// <summary>
        /// Changes the locale.
        /// </summary>
        /// <param name="locale">The locale.</param>
        public virtual void ChangeLocale(Locale locale)
        {
            // A subclass that does not override LocaleDependentProperties leaves it null, and a
            // locale change then raises no notifications.
            if (LocaleDependentProperties == null)
                return;
            for(int i = 0; i < LocaleDependentProperties.Count; i++)
            {
                // Raising PropertyChanged for each listed name makes bindings re-read those
                // localized strings under the new locale.
                OnPropertyChanged(LocaleDependentProperties[i]);
            }
        }

        /// <summary>
        /// Called when the received tab focus.
        /// </summary>
        public virtual void ViewReceivedTabFocus()
        { }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public override void Dispose()
        {
            // Unregistering before base disposal stops locale changes from reaching a model that
            // is being torn down.
            LocaleManager.Unregister(this);
            base.Dispose();
        }
    }
}
