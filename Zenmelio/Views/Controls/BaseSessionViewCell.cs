/*
 * Session cell base that shows an upper-case cancellation label and publishes its bound session
 * when clicked.
 */
using System;
using Zenmelio.Localization;
using Zenmelio.Models;
using Xamarin.Forms;

namespace Zenmelio.Views.Controls
{
    public class BaseSessionViewCell : ViewCell
    {
        public string CancellationString
        {
            get { return Strings.CANCELLATION.Upper; }
        }

        protected void ButtonClicked(object sender, EventArgs e)
        {
            // Subscribers receive this only if they register for UserSession senders with the same
            // message key.
            MessagingCenter.Send<UserSession>(BindingContext as UserSession, "SessionCellButtonClicked");
        }
    }
}
