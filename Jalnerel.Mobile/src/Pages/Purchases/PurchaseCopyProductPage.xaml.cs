/*
 * A product copy page sets its title and binds a PurchaseCopyProductViewModel built with the
 * page's navigation and the given purchase as Item. While visible, it shows DISPLAY_SHEET messages
 * as action sheets and forwards the chosen button text to the message's Action.
 */
using System;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels.Purchases;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Purchases
{
    public abstract class PurchaseCopyProductPageXaml : ModelBoundContentPage<PurchaseCopyProductViewModel>
    {
    }

    public partial class PurchaseCopyProductPage : PurchaseCopyProductPageXaml
	{
		public PurchaseCopyProductPage(PurchaseDetailModel model)
		{
			InitializeComponent();
			Title = AppResources.TextProductCopy;

			BindingContext = new PurchaseCopyProductViewModel(Navigation) { Item = model };

		}

        protected override void OnAppearing()
        {
			base.OnAppearing();

            // This subscribes after the base call, and OnDisappearing unsubscribes after its base
            // call. Sheets therefore appear only while this page is on screen.
            MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async sender =>
            {
                if (sender == null)
                {
                    return;
                }
                var result = await DisplayActionSheet(sender.Title, sender.Cancel, sender.Destruction, sender.Buttons);

                // Dismissing gives null and Cancel gives its own text, and both skip the action.
                // The null check on Action lets a message just show the sheet.
                if (result != null && !result.Equals(sender.Cancel))
                {
                    sender.Action?.Invoke(result);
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
