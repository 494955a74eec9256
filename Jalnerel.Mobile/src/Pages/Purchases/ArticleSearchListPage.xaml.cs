/*
 * An article search page may be narrowed by optional catalog and sub-catalog ids, which are handed
 * to its SearchListViewModel. While the page is visible, it turns DISPLAY_SHEET messages carrying
 * DisplayAlertParams into action sheets. It then passes the chosen button text to the message's
 * Action.
 */
using System;
using Acr.BarCodes;
using Jalnerel.Mobile.Controls;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.ViewModels.Purchases;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Purchases
{
	public abstract class ArticleSearchListPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.Purchases.SearchListViewModel>
	{
	}


	public partial class ArticleSearchListPage : ArticleSearchListPageXaml
	{
		public ArticleSearchListPage(Guid? productCatalogId = null, Guid? productSubCatalogId = null)
		{
			InitializeComponent();

			BindingContext = new SearchListViewModel(Navigation);

			// The ids are set after BindingContext, so ViewModel already refers to the new model.
			ViewModel.ProductCatalogId = productCatalogId;
			ViewModel.ProductSubCatalogId = productSubCatalogId;
		}

		protected override void OnAppearing()
		{
			// The subscription is paired with the Unsubscribe in OnDisappearing, so only a page on
			// screen answers DISPLAY_SHEET messages.
			MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async sender =>
				{
					if (sender == null)
					{
						return;
					}

					var result = await DisplayActionSheet(sender.Title, sender.Cancel, sender.Destruction, sender.Buttons);

					// A dismissed sheet returns null and tapping Cancel returns its text, and
					// neither runs Action. Destruction and the other buttons pass their text.
					if (result != null && !result.Equals(sender.Cancel))
					{
                        sender.Action?.Invoke(result);
					}

				});
			base.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");
			base.OnDisappearing();
		}
	}
}
