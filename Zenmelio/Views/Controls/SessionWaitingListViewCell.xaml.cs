/*
 * A session list cell whose visuals come from its XAML markup, with behavior inherited from
 * BaseSessionViewCell.
 */
using Zenmelio.Helpers;
using Talrira.XForms.Helpers;
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    public partial class SessionWaitingListViewCell : BaseSessionViewCell
    {
        public SessionWaitingListViewCell()
        {
            // Loads the paired XAML; without this call the cell shows no declared content.
            InitializeComponent();
        }
    }
}
