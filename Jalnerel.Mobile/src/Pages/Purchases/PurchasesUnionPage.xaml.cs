/*
 * Shows the consolidation page, and while it is visible turns "DISPLAY_SHEET" messages into an
 * action sheet whose chosen button text goes back to the message's callback.
 */
using System;
using Jalnerel.Mobile.MessageCenter;
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels.Purchases;
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.Pages.Purchases
{
    public partial class PurchasesUnionPage : PurchasesUnionPageXaml
    {
        public PurchasesUnionPage()
        {
            InitializeComponent();
            Title = AppResources.TextConsolidation;
            BindingContext = new PurchasesUnionViewModel(Navigation);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // This subscription is paired with the unsubscribe in OnDisappearing, so sheets are
            // only shown while this page is on screen.
            MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async (sender) =>
            {
                if (sender == null)
                {
                    return;
                }

                var answer = await DisplayActionSheet(sender.Title, sender.Cancel, sender.Destruction, sender.Buttons);
                // Both a null answer and the Cancel text skip the callback.
                if (answer != null && !answer.Equals(sender.Cancel))
                {
                    sender.Action?.Invoke(answer);
                }
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");
        }
    }
}
