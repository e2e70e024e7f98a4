/*
 * Names page transition styles; None is -1, so Default is 0 and the rest count up from it.
 */
using Zenmelio.Abstractions;
using Zenmelio.Helpers;
using Xamarin.Forms;
using Talrira.XForms;

namespace Zenmelio.Views.Controls
{
    public enum TransitionType
    {
        None = -1,
        Default,
        Fade,
        Flip,
        Scale,
        SlideFromLeft,
        SlideFromRight,
        SlideFromTop,
        SlideFromBottom,
    }
}
