/*
 * Result of a photo task: error, success, or canceled by the user.
 */
using Zenmelio.Localization;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Talrira.Common;
using Talrira.XForms;

namespace Zenmelio.Helpers
{
    public enum PhotoTaskStatus
    {
        Error,
        Success,
        //User cancels operation
        Canceled
    }
}
