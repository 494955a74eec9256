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
        /// <summary>
        /// Selection handling is left to the view model.
        /// </summary>
        void ListView_OnItemSelected(Object sender, SelectedItemChangedEventArgs e)
        {
            ViewModel.CrossListView_OnItemSelected(sender, e);
        }

        /// <summary>
        /// Any tapped row opens the details of the service's active card, not the tapped item.
        /// </summary>
        void Handle_ItemTapped(object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            Navigation.PushAsync(new MasterAccountDetailPage(App.AccountService.ActiveCard) { Title = Localize.AppResources.TextMasterAccount });
        }
	}

    public abstract partial class MasterAccountPageXaml: ModelBoundContentPage<MasterAccountViewModel> {}
}
