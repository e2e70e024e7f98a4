/*
 * Detail page for one subscription. Its title is the subscription's TypeName, and it has fixed
 * amount labels and a back command that runs only while idle.
 */
using Zenmelio.Localization;
using Zenmelio.Models;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Zenmelio.ViewModels.Pages
{
    public class SubscriptionDetailsPageViewModel : ZenmelioPageViewModel
    {
        /// <summary>
        /// Null while no subscription is set; setting Subscription raises a notification for
        /// "Subscription" only, not for Title.
        /// </summary>
        public string Title => Subscription?.TypeName;

        /// <summary>
        /// Each label ends with a line break.
        /// </summary>
        public string TotalAmountString { get; } = Strings.TOTAL_AMOUNT.Upper + Environment.NewLine;
        public string RemainingAmountString { get; } = Strings.REMAINING_AMOUNT.Upper + Environment.NewLine;

        public ICommand BackButtonCommand { get; set; }

        private Subscription subscription;
        public Subscription Subscription { get => subscription; set { subscription = value; OnPropertyChanged("Subscription"); } }


        public SubscriptionDetailsPageViewModel()
        {
            BackButtonCommand = new Command(async () => await Navigation.PopAsync(), () => IsIdle);
        }
    }
}
