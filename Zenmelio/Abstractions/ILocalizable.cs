using System;
using Zenmelio.Localization;

namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Localizable implementations should use the messaging center to 
    /// subscribe to the LocalizationChanged message
    /// 
    /// MessagingCenter.Subscribe<ILocalizable, Locale>(this, Constants.LocalizationChanged, (sender, locale) =>
    /// { ChangeLocale(locale); });
    /// </summary>
    public interface ILocalizable
    {
        //Implementations should use this method to update their localized strings
        //when a locale change has occured
        void ChangeLocale(Locale locale);
    }
}
