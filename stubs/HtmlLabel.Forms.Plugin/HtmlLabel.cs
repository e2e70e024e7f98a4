// Stand-in for Xam.Plugin.HtmlLabel (not served here): a label that shows its text as given.
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
    }
}
