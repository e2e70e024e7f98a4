/*
 * Attached to an ExtendedEntry, this behavior handles each text change in two steps. First, unless
 * the placeholder is the localized email or mobile phone string, it rewrites the text in upper
 * case with accents stripped. Second, once the text is non-empty, it clears IsError. On any
 * property change it colors both placeholder and text red while IsError is set and black
 * otherwise. The handlers act on the entry stored in the control field.
 */
using System;
using System.Globalization;
using System.Text;
using Zenmelio.Localization;
using Zenmelio.Views.Controls;
using Xamarin.Forms;

namespace Zenmelio.Behaviors
{
    public class ExtendedEntryBehavior : Behavior<ExtendedEntry>
    {
        /// <summary>
        /// Holds the entry from the most recent attach; both handlers read it, not the sender.
        /// </summary>
        ExtendedEntry control;
        Color _placeHolderColor;

        protected override void OnAttachedTo(ExtendedEntry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.PropertyChanged += OnPropertyChanged;
            control = bindable;
            _placeHolderColor = bindable.PlaceholderColor;
        }

        void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            // Entries whose placeholder matches the localized email or mobile phone string keep
            // the text as typed, since those values must not be upper-cased.
            if(control.Placeholder != Strings.EMAIL._ && control.Placeholder != Strings.MOBILE_PHONE._)
            {
                var text = control.Text;
                // Assigning Text raises TextChanged again; that pass yields the same string, so no
                // further change follows. Example: "café" becomes "CAFE". The null check feeds an
                // empty string instead.
                control.Text = RemoveDiacritics(text ?? string.Empty).ToUpper();
            }

            //if the text is no longer empty, remove the error marking
            if (!string.IsNullOrEmpty(e.NewTextValue))
            {
                ((ExtendedEntry)sender).IsError = false;
            }
        }

        protected override void OnDetachingFrom(ExtendedEntry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.PropertyChanged -= OnPropertyChanged;
        }

        /// <summary>
        /// Runs on every property change, IsError included, so the colors follow the flag; black
        /// replaces whatever colors the entry had before.
        /// </summary>
        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (control != null)
            {
                if (control.IsError)
                {
                    control.PlaceholderColor = Color.Red;
                    control.TextColor = Color.Red;
                }
                else
                {
                    control.PlaceholderColor = Color.Black;
                    control.TextColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// FormD splits letters such as "é" into "e" plus a combining accent of category
        /// NonSpacingMark; dropping those and recomposing with FormC gives "Ñandú" → "Nandu".
        /// </summary>
        private string RemoveDiacritics(string str)
        {
            string stFormD = str.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();

            foreach (char c in stFormD)
            {
                UnicodeCategory uc = CharUnicodeInfo.GetUnicodeCategory(c);
                if (uc != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(c);
                }
            }

            return (sb.ToString().Normalize(NormalizationForm.FormC));
        }
    }
}
