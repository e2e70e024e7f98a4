/*
 * List view with recycled cells, no separators and variable row heights, whose selection is
 * cleared after every tap.
 */
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    public class BaseListView : ListView
    {
        public BaseListView() : base(ListViewCachingStrategy.RecycleElement)
        {
            SeparatorVisibility = SeparatorVisibility.None;
            HasUnevenRows = true;
            ItemTapped += ListViewItemTapped;
        }

        void ListViewItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Resetting SelectedItem here means no row stays selected once its tap has been
            // handled.
            SelectedItem = null;
        }
    }
}
