/*
 * Holds app colors, platform font names, global control styles and the top safe-area padding for
 * pages. Initialize registers implicit styles for Entry, ActivityIndicator, Label and Button in
 * the application resources, using FONT and APP_COLOR. GetSafePagePadding works on the Current
 * instance, created on first access, and caches its result in safePadding.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Talrira.XForms.Helpers;
using Application = Xamarin.Forms.Application;
using Entry = Xamarin.Forms.Entry;
using Page = Xamarin.Forms.Page;

namespace Zenmelio.Helpers {
    public class ViewHelper {
        private static ViewHelper instance;

        public static readonly Color APP_COLOR = Color.FromHex("#FFF004");
        public static readonly Color TEXT_NORMAL_COLOR = Color.FromHex("#464646");
        public static readonly Color TEXT_LIGHT_COLOR = Color.FromHex("#919191");
        public static readonly Color ORANGE_COLOR = Color.FromHex("#FB7721");
        public static readonly Color GREEN_COLOR = Color.FromHex("#92C541");
        public static readonly Color RED_COLOR = Color.FromHex("#DD3431");
        public static readonly GridLength HEADER_ROW_HEIGHT = new GridLength(64);
        /// <summary>
        /// iOS names the font by its family name; other platforms use the file#family form.
        /// </summary>
        public static readonly string FONT = Device.RuntimePlatform == Device.iOS ?  "SourceSansPro-Regular" : "SourceSansPro-Regular.ttf#SourceSansPro-Regular";
        public static readonly string FONT_BOLD = Device.RuntimePlatform == Device.iOS ?  "SourceSansPro-Bold" : "SourceSansPro-Bold.ttf#SourceSansPro-Bold";

        public static ViewHelper Current {
            get {
                // Created on first access and reused after that.
                instance = instance ?? new ViewHelper();
                return instance;
            }
        }

        /// <summary>
        /// Static, and needs Application.Current to exist. Each style has no key, so it applies to
        /// every control of its type.
        /// </summary>
        public static void Initialize() {
            //Entry
            Application.Current.Resources.Add(new Style(typeof(Entry))
            {
                Setters = {
                    new Setter {Property = Entry.PlaceholderColorProperty, Value = Color.FromHex("#444444")},
                    new Setter {Property = Entry.FontFamilyProperty, Value = FONT},
                    new Setter { Property = Entry.HeightRequestProperty, Value = 40},
                }
            });
            //ActivityIndicator
            Application.Current.Resources.Add(new Style(typeof(ActivityIndicator))
            {
                Setters =
                {
                    new Setter {Property = ActivityIndicator.ColorProperty, Value = APP_COLOR},
                }
            });
            //Label
            Application.Current.Resources.Add(new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter {Property = Label.FontFamilyProperty, Value = FONT},
                    new Setter { Property = Label.FontSizeProperty, Value = FontHelper.Normal},
                }
            });
            //Button
            Application.Current.Resources.Add(new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter {Property = Button.FontFamilyProperty, Value = FONT},
                    new Setter { Property = Button.FontSizeProperty, Value = FontHelper.Normal},
                }
            });
        }

        // Metodo, necesita la pagina, y si es iOS, retorna el margen superior del area segura
        public Thickness GetSafePagePadding(Page page) {
            // On Android safePadding is never assigned, so this returns a zero Thickness.
            if (Device.RuntimePlatform == Device.Android) {
                return safePadding;
            }

            // A zero Top means the padding is not computed yet. If the insets' top is itself 0, it
            // is computed again on each call.
            if (safePadding.Top == 0) {
                // An OS version string starting with "10" gets a fixed 20-point top inset instead
                // of the page's insets.
                if (DeviceInfo.VersionString.StartsWith("10") ) {
                    safePadding = new Thickness(0, 20, 0, 0);
                    return safePadding;
                }

                // Otherwise the page's iOS safe-area insets are read; for example, a top inset of
                // 44 gives Thickness(0, 44, 0, 0), which is reused on later calls.
                var safeArea = page.On<iOS>().SafeAreaInsets();
                safePadding = new Thickness(0, safeArea.Top, 0, 0);
            }

            return safePadding;
        }

        /// <summary>
        /// Shared across pages through the single Current instance; only the top value is ever set.
        /// </summary>
        private Thickness safePadding; // Se calcula una sola vez en runtime
    }
}
