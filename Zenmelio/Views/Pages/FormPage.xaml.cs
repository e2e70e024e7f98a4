/*
 * Builds the form page and starts its birth date control with no date.
 */
namespace Zenmelio.Views.Pages
{
    public partial class FormPage : ZenmelioPage<Zenmelio.ViewModels.Pages.FormPageViewModel>
    {
        public FormPage()
        {
            this.InitializeComponent();
            // Set only after InitializeComponent, once the markup has created birthDate.
            this.birthDate.NullableDate = null;
        }
    }
}
