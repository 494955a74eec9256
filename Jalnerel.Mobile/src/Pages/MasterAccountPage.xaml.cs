/*
 * Code-behind for the card list page. It binds a MasterAccountViewModel that receives the page's
 * Navigation, passes list selection changes on to the view model, and opens a detail page for a
 * tapped row.
 */
using System;

using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public partial class MasterAccountPage : MasterAccountPageXaml
	{
		public MasterAccountPage ()
		{
			InitializeComponent ();

            BindingContext = new MasterAccountViewModel(Navigation);
		}
        void ListView_OnItemSelected(Object sender, SelectedItemChangedEventArgs e)
        {
            // The sender and event args go to the view model unchanged, which keeps selection
            // handling out of the page.
            ViewModel.CrossListView_OnItemSelected(sender, e);
        }

        /// <summary>
        /// A tapped row opens the details of its card.
        /// </summary>
        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            // The tapped item is cast to CardModel, so the list must hold CardModel instances or
            // the cast throws. The push is not awaited.
            Navigation.PushAsync(new MasterAccountDetailPage((SharedServices.Models.CardModel)e.Item) { Title = Localize.AppResources.TextMasterAccount });
        }
	}

    public abstract partial class MasterAccountPageXaml: ModelBoundContentPage<MasterAccountViewModel> {}
}
