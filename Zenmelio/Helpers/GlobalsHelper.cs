using System;
using System.Collections.Generic;
using System.Linq;
using Zenmelio.Abstractions;
using Zenmelio.Booking;
using Zenmelio.Localization;
using Zenmelio.Models;
using Zenmelio.Notifications;
using Xamarin.Forms;
using Talrira.XForms.Database;

namespace Zenmelio.Helpers {
    public class GlobalsHelper {
        public static readonly string LOADING_ANIMATION = "loading_animation.json";
        public static readonly string SUCCESS_ANIMATION = "success_animation.json";

        /// <summary>
        /// Keyed by DayOfWeek, so lookups go straight from a DateTime's DayOfWeek with no index
        /// shift.
        /// </summary>
        public static readonly Dictionary<DayOfWeek, LocalizedString> SHORT_DAY_NAMES = new Dictionary<DayOfWeek, LocalizedString> {
            { DayOfWeek.Sunday, Strings.SHORT_SUNDAY },
            { DayOfWeek.Monday, Strings.SHORT_MONDAY },
            { DayOfWeek.Tuesday, Strings.SHORT_TUESDAY },
            { DayOfWeek.Wednesday, Strings.SHORT_WEDNESDAY },
            { DayOfWeek.Thursday, Strings.SHORT_THURSDAY },
            { DayOfWeek.Friday, Strings.SHORT_FRIDAY },
            { DayOfWeek.Saturday, Strings.SHORT_SATURDAY }
        };
        
        /// <summary>
        /// Keys run 1 to 12, matching DateTime.Month, so SHORT_MONTH_NAMES[date.Month] works
        /// directly.
        /// </summary>
        public static readonly Dictionary<int, LocalizedString> SHORT_MONTH_NAMES = new Dictionary<int, LocalizedString> {
            { 1, Strings.SHORT_JANUARY },
            { 2, Strings.SHORT_FEBRUARY },
            { 3, Strings.SHORT_MARCH },
            { 4, Strings.SHORT_APRIL },
            { 5, Strings.SHORT_MAY },
            { 6, Strings.SHORT_JUNE },
            { 7, Strings.SHORT_JULY },
            { 8, Strings.SHORT_AUGUST },
            { 9, Strings.SHORT_SEPTEMBER },
            { 10, Strings.SHORT_OCTOBER },
            { 11, Strings.SHORT_NOVEMBER },
            { 12, Strings.SHORT_DECEMBER }
        };

        /// <summary>
        /// Keys run 0 to 11, unlike SHORT_MONTH_NAMES; look up with date.Month - 1 (March is key
        /// 2).
        /// </summary>
        public static readonly Dictionary<int, LocalizedString> MONTH_NAMES = new Dictionary<int, LocalizedString> {
            { 0, Strings.JANUARY },
            { 1, Strings.FEBRUARY},
            { 2, Strings.MARCH},
            { 3, Strings.APRIL},
            { 4, Strings.MAY},
            { 5, Strings.JUNE},
            { 6, Strings.JULY},
            { 7, Strings.AUGUST},
            { 8, Strings.SEPTEMBER},
            { 9, Strings.OCTOBER},
            { 10, Strings.NOVEMBER},
            { 11, Strings.DECEMBER}
        };

        /// <summary>
        /// Single shared instance holding session state; the properties below are read and written
        /// from anywhere in the app.
        /// </summary>
        public static GlobalsHelper Current { get;} = new GlobalsHelper();

        /// <summary>
        /// Contendrá el token de acceso al sistema una vez el usuario se haya logueado
        /// </summary>
        public string AccessToken { get; set; }
        
        
        /// <summary>
        /// Contendrá el token de actualización del token de acceso al sistema
        /// </summary>
        public string RefreshToken { get; set; }


        /// <summary>
        /// Contendrá el perfil del usuario logueado
        /// </summary>
        public User User { get; set; }
        
        
        public bool isOnWaiting { get; set; } = false;

        /// <summary>
        /// Contendrá el gimnasio relacionado con el usuario cuando se sepa
        /// </summary>
        public Gym Gym { get; set; }


        /// <summary>
        /// Retorna la página de dashboard en función del tipo de usuario que tenga el usuario autenticado actual
        /// </summary>
        /// <param name="type">Tipo de usuario que se va a cargar</param>
        /// <returns>Página de dashboard cargada con el usuario actual en memoria, si existe</returns>
        public Page GetDashboardPageByUserType(UserType type) {
            // Any type other than MEMBER, including TRAINER, gets the trainer dashboard wrapped in
            // a navigation page.
            switch (type) {
                case UserType.Member:
                    // The member start page is returned bare, not wrapped in a
                    // ZenmelioNavigationPage.
                    return new Views.Pages.TabbedMemberPage();
                case UserType.Trainer:
                    return new Views.Pages.ZenmelioNavigationPage(new Views.Pages.DashboardTrainerPage());
                default:
                    return new Views.Pages.ZenmelioNavigationPage(new Views.Pages.DashboardTrainerPage());
            }
        }
        public string DeviceTokenId { get; set; } = "";
        public string UniqueDeviceTokenId { get; set; } = "";
        public string Version { get; set; } = "";
        public IBookingManager BookingManager { get; } = new BaseBookingManager();
        public IWebServer WebServer { get; } = new ProductionWebServer();
        public IApplicationSettings Settings { get; } = new ApplicationSettings();
        public INotificationsService NotificationsService { get; } = new FirebaseNotificationsService();
    }
    
    /// <summary>
    /// Each item is itself a list, one group; ItemsTotal counts the inner entries across all
    /// groups.
    /// </summary>
    public class GroupedCollection<T> : System.Collections.ObjectModel.ObservableCollection<T> where T : System.Collections.IList {
        public GroupedCollection() : base(){}
        public GroupedCollection(System.Collections.Generic.IEnumerable<T> collection) : base(collection) {
            
        }

        public int ItemsTotal {
            get {
                // Summed on every read, so the cost grows with the number of groups; an empty
                // collection gives 0.
                return this.Items.Sum((item) => {
                    return item.Count;
                });
            }
        }
        
        
    }
}
