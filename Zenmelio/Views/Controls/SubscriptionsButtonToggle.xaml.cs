/*
 * Two-button toggle choosing between subscriptions and invoices, with a line that slides under the
 * selected button. A click sets SelectedIndex, whose change handler disables the chosen button and
 * moves the line, then ButtonCommand runs if it can execute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Zenmelio.Abstractions;
using Zenmelio.Helpers;
using Zenmelio.Localization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zenmelio.Views.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubscriptionsButtonToggle : ContentView, ILocalizable
	{
		/// <summary>
		/// Order matches SelectedIndex: 0 is subscriptions, 1 is invoices.
		/// </summary>
		readonly List<Button> buttons;
		
		public static readonly BindableProperty ButtonCommandProperty =
			BindableProperty.Create(
				"ButtonCommand", typeof(ICommand),
				typeof(SubscriptionsButtonToggle),
				default(ICommand),
				BindingMode.TwoWay, propertyChanged: null
			);
			
		public static readonly BindableProperty SelectedIndexProperty =
			BindableProperty.Create(
				"SelectedIndex", typeof(int),
				typeof(SubscriptionsButtonToggle), 0,
				BindingMode.TwoWay,
				propertyChanged: (b, o, n) => (b as SubscriptionsButtonToggle).SelectedIndexChanged()
			);
			
		public ICommand ButtonCommand
		{
			get => (ICommand)GetValue(ButtonCommandProperty);
			set => SetValue(ButtonCommandProperty, value);
		}
		
		public int SelectedIndex
		{
			get => (int)GetValue(SelectedIndexProperty);
			set => SetValue(SelectedIndexProperty, value);
		}
		
		void SelectedIndexChanged()
		{
			// The property callback can fire before the constructor fills the list.
			if (buttons == null)
				return;
				
			for (int i = 0; i < buttons.Count; i++)
				buttons[i].IsEnabled = SelectedIndex != i;
				
			line.TranslateTo(buttons[0].Width * SelectedIndex, 0, 250);
		}

		public SubscriptionsButtonToggle()
		{
			InitializeComponent();
			buttons = new List<Button>{ subscriptionsButton, invoicesButton };
			ChangeLocale(null);
			// Default index 0 raises no change callback, so the initial state is applied here.
			SelectedIndexChanged();
		}

		void ButtonClicked(object sender, EventArgs e)
		{
			// Selection updates before the command runs, so the command sees the new index.
			SelectedIndex = buttons.IndexOf(sender as Button);

			if (ButtonCommand != null && ButtonCommand.CanExecute(null))
				ButtonCommand.Execute(null);
		}

		/// <summary>
		/// Text comes from Strings regardless of the argument, which is why the constructor passes
		/// null.
		/// </summary>
		public void ChangeLocale(Locale locale)
		{
			subscriptionsButton.Text = Strings.CURRENT_SUBSCRIPTIONS.Upper;
			invoicesButton.Text = Strings.INVOICES.Upper;
		}
	}
}
