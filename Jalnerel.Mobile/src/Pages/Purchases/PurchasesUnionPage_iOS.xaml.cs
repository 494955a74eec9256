/*
 * Shows the purchases consolidation page and, while it is visible, turns DISPLAY_SHEET messages
 * into an action sheet, passing the chosen button back through the message's Action.
 */
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.ViewModels.Purchases;
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Purchases
{
	public partial class PurchasesUnionPage_iOS : PurchasesUnionPage_iOSXaml
	{
		public PurchasesUnionPage_iOS()
		{
			InitializeComponent();
			Title = AppResources.TextConsolidation;
			BindingContext = new PurchasesUnionViewModel(Navigation);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			// Subscribing here and unsubscribing in OnDisappearing means sheets appear only while
			// this page is on screen.
			MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async (sender) =>
			{
				if (sender == null)
					return;

				DisplayAlertParams alerts = sender as DisplayAlertParams;
				var buttons = await DisplayActionSheet(alerts.Title, alerts.Cancel, alerts.Destruction, alerts.Buttons);

				// A null result or the Cancel text skips Action, so Action runs only for the other
				// buttons.
				if (buttons != null && !buttons.Equals(alerts.Cancel))
				{
					alerts.Action?.Invoke(buttons);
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
