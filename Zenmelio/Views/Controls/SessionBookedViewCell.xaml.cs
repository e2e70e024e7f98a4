/*
 * A view cell extending BaseSessionViewCell that adds only its compiled XAML layout.
 */
using Zenmelio.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Zenmelio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SessionBookedViewCell : BaseSessionViewCell
    {
        public SessionBookedViewCell()
        {
            // Builds the XAML-declared elements; without this call the cell has no content.
            InitializeComponent();
        }
    }
}
