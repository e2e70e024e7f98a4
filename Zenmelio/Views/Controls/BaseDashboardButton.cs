/*
 * Pushes four bindable values into whichever Button, Label and Image sit directly in the grid, so
 * a subclass only has to add those views. Update applies the values. Two things call it: any
 * change to one of the four properties, and every child that is added. Update walks all children
 * each time, so the result is the same whether values are set before or after the views are added.
 * Update is virtual, and an override runs from both of these triggers.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    /// <summary>
    /// A dashboard button laid out by a XAML subclass: Icon goes to its image, LabelText to its
    /// label, and TapCommand with TapCommandParameter to its button.
    /// </summary>
    public class BaseDashboardButton : Grid
    {
        /// <summary>
        /// All four properties share the Changed callback, so any single change reapplies every
        /// value, not only the one that changed.
        /// </summary>
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(BaseDashboardButton), propertyChanged: Changed);

        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(BaseDashboardButton), propertyChanged: Changed);

        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(BaseDashboardButton), propertyChanged: Changed);

        public static readonly BindableProperty TapCommandParameterProperty =
            BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(BaseDashboardButton), propertyChanged: Changed);

        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        public ICommand TapCommand
        {
            get => (ICommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public object TapCommandParameter
        {
            get => GetValue(TapCommandParameterProperty);
            set => SetValue(TapCommandParameterProperty, value);
        }

        static void Changed(BindableObject bindable, object oldValue, object newValue) =>
            ((BaseDashboardButton)bindable).Update();

        /// <summary>
        /// Covers views added after a property was set; without this call such a view would keep
        /// its own defaults until the next property change.
        /// </summary>
        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            Update();
        }

        /// <summary>
        /// Matches each direct child by type, and every child of a matched type gets the same
        /// value. Views of other types, and views nested deeper, are left alone. Running it again
        /// gives the same result.
        /// </summary>
        protected virtual void Update()
        {
            foreach (var child in Children)
            {
                switch (child)
                {
                    case Button button:
                        button.Command = TapCommand;
                        button.CommandParameter = TapCommandParameter;
                        break;
                    case Label label:
                        label.Text = LabelText;
                        break;
                    case Image image:
                        image.Source = Icon;
                        break;
                }
            }
        }
    }
}
