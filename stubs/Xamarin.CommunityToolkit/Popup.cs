// Stand-in for Xamarin.CommunityToolkit (not served here): the non-generic Popup and
// ShowPopupAsync. A shown popup stays in NavigationExtensions.OpenPopups until it calls Dismiss,
// so the phone stand-in can show it; popups shown over it come after it in that list.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Popup : VisualElement
    {
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(Popup),
                propertyChanged: (b, o, n) => { if (n is View view) view.Parent = (Popup)b; });

        readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public Size Size { get; set; }

        /// <summary>Completes when Dismiss is called, with its argument.</summary>
        public Task<object> Result => result.Task;

        public void Dismiss(object result) => this.result.TrySetResult(result);
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    using Xamarin.CommunityToolkit.UI.Views;

    public static class NavigationExtensions
    {
        static readonly List<Popup> openPopups = new List<Popup>();

        /// <summary>The popups on screen, the topmost last.</summary>
        public static IReadOnlyList<Popup> OpenPopups => openPopups;

        /// <summary>
        /// Takes the popups off the screen without an answer, as when the app's process ends (the
        /// phone stand-in starting the app again).
        /// </summary>
        public static void ForgetOpenPopups()
        {
            openPopups.Clear();
        }

        public static async Task<object> ShowPopupAsync(this INavigation navigation, Popup popup)
        {
            openPopups.Add(popup);
            try
            {
                return await popup.Result;
            }
            finally
            {
                openPopups.Remove(popup);
            }
        }
    }
}
