/*
 * Page for one card's limit settings: it binds a MasterAccountLimitCardViewModel built from the
 * card and the page's navigation, and its save button leaves the sending to that view model's
 * Save.
 */
using System;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
	public partial class MasterAccountLimitCardPage : MasterAccountLimitCardPageXaml
	{
		public MasterAccountLimitCardPage (CardModel card)
		{
			InitializeComponent ();
			BindingContext = new MasterAccountLimitCardViewModel(Navigation, card);
		}

        /// <summary>
        /// Sends the product groups as switched on this page.
        /// </summary>
        void OnSaveClicked(object sender, EventArgs e)
        {
            ViewModel.Save();
        }
	}

    public abstract partial class MasterAccountLimitCardPageXaml: ModelBoundContentPage<MasterAccountLimitCardViewModel> {}
}
