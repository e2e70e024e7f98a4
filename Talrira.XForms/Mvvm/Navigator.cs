/*
 * A static navigation helper that acts on whichever page was last stored in CurrentPage. Each
 * method returns null instead of a task when CurrentPage is unset.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Talrira.XForms.Mvvm
{
	[Obsolete("Use viewmodel's Navigation instead")]
	public static class Navigator
	{
		/// <summary>
		/// Set by BaseContentPage each time one of its pages appears.
		/// </summary>
		public static ContentPage CurrentPage { get; set; }

		public static Task<Page> PopAsync()
        {
			return (CurrentPage as NavigableElement)?.Navigation.PopAsync();
        }

		public static Task<Page> PopModalAsync()
        {
			return (CurrentPage as NavigableElement)?.Navigation.PopModalAsync();
        }

		public static Task PushAsync(Page page)
        {
			return (CurrentPage as NavigableElement)?.Navigation.PushAsync(page);
        }

		public static Task PushModalAsync(Page page)
        {
			return (CurrentPage as NavigableElement)?.Navigation.PushModalAsync(page);
        }
	}
}
