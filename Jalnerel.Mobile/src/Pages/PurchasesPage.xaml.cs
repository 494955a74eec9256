/*
 * Builds a tabbed purchases page around one PurchasesViewModel, which serves as both the binding
 * context and the toolbar item's model, and opens on the tab given by indexPage. Both list
 * selection handlers forward to the view model. While the page is visible, it listens for
 * DISPLAY_SHEET messages, shows the requested action sheet and passes any chosen button other than
 * Cancel to the message's action.
 */
using System;
using System.Runtime.CompilerServices;
using Jalnerel.Mobile.MessageCenter;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages
{
	public partial class PurchasesPage : PurchasesPageXaml
	{
	    PurchasesViewModel viewModel;

		public PurchasesPage (int indexPage = 0, Guid? cardId = null)
		{
			InitializeComponent ();
            viewModel = new PurchasesViewModel(Navigation, cardId);
            this.BindingContext = viewModel;
            ToolbarItems.Add(new ToolbarItems.Purchases(viewModel, Navigation, this));
            // indexPage must be a valid index into Children, so the default of 0 selects the first
            // tab.
            CurrentPage = this.Children[indexPage];
		}

        private void ListView_OnItemBonusSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ViewModel.CrossListView_OnItemSelected(sender, e);
        }

        private void ListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            ViewModel.CrossListView_OnItemSelected(sender, e);
        }

        protected override void OnAppearing()
        {
            MessagingCenter.Subscribe<DisplayAlertParams>(this, "DISPLAY_SHEET", async sender =>
            {
                if (sender == null) { return; }

                var source = sender;
                var btn = await DisplayActionSheet(source.Title, source.Cancel, source.Destruction, source.Buttons);

                if (btn != null && !btn.Equals(source.Cancel))
                {
                    source.Action?.Invoke(btn);
                }
            }, null);
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // This pairs with the subscription in OnAppearing, so a hidden page no longer responds
            // to sheet requests.
            MessagingCenter.Unsubscribe<DisplayAlertParams>(this, "DISPLAY_SHEET");
            base.OnDisappearing();
        }
    }
}
