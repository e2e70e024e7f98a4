/*
 * Shows trial sessions with TrialTemplate and all other sessions with DefaultTemplate; both
 * templates are supplied from outside through their properties.
 */
using Zenmelio.Models;
using Xamarin.Forms;
 
namespace Zenmelio.ViewModels.Pages
{
	public class ListCellDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DefaultTemplate { get; set; }
        public DataTemplate TrialTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) =>
			(item as UserSession).IsTrial ? TrialTemplate : DefaultTemplate;
    }
}
