/*
 * Button that shows a single glyph from an icon font: setting IconCharCode turns a hex code into
 * the button's Text, and setting FontName turns a font file name into a platform-specific
 * FontFamily. Each bindable property acts only in its own propertyChanged callback and touches a
 * different button property, so the two can be set in either order.
 */
using System;

using Xamarin.Forms;

namespace Talrira.XForms.Controls
{
	public class TalriraButton : Button
	{
		public static readonly BindableProperty IconCharCodeProperty =
			BindableProperty.Create(
				nameof(IconCharCode),
				typeof(string),
				typeof(TalriraButton),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanging: default(BindableProperty.BindingPropertyChangingDelegate),
				propertyChanged: (b, o, n) =>
				 {
					 (b as TalriraButton).OnIconCharCodeChanged((string)n);
				 },
				coerceValue: default(BindableProperty.CoerceValueDelegate),
				defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate));

		public static readonly BindableProperty FontNameProperty =
			BindableProperty.Create(
				nameof(FontName),
				typeof(string),
				typeof(TalriraButton),
				defaultValue: default(string),
				defaultBindingMode: BindingMode.OneWay,
				propertyChanging: default(BindableProperty.BindingPropertyChangingDelegate),
				propertyChanged: (b, o, n) =>
				{
					(b as TalriraButton).OnFontNameChanged((string)n);
				},
				coerceValue: default(BindableProperty.CoerceValueDelegate),
				defaultValueCreator: default(BindableProperty.CreateDefaultValueDelegate));

		#region Binding Change Events
		protected virtual void OnIconCharCodeChanged(string newValue)
		{
			// The string is read as base 16, so "F015" becomes 0xF015 and Text becomes that one
			// character; a code above FFFF makes Convert.ToChar throw an OverflowException.
			this.Text = string.Format("{0}", Convert.ToChar(Convert.ToUInt32(newValue, 16)));
		}
		protected virtual void OnFontNameChanged(string newValue)
		{
			// For "fa.ttf", font[0] is "fa": Android gets "fa.ttf#fa", iOS gets "fa", and other
			// platforms get "fa.ttf" unchanged.
			var font = newValue.Split('.');

			if (Device.RuntimePlatform == Device.Android)
			{
				this.FontFamily = $"{newValue}#{font[0]}";
			}
			else if (Device.RuntimePlatform == Device.iOS)
			{
				this.FontFamily = font[0];
			}
			else
			{
				this.FontFamily = newValue;
			}
		}
		#endregion

		public string IconCharCode
		{
			get { return (string)GetValue(IconCharCodeProperty); }
			set { SetValue(IconCharCodeProperty, value); }
		}

		public string FontName
		{
			get { return (string)GetValue(FontNameProperty); }
			set { SetValue(FontNameProperty, value); }
		}
	}
}
