/*
 * Shows one master-account card: the page binds a MasterAccountDetailViewModel built from the card
 * and the page's navigation, and its XAML base is typed to that view model.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
	public partial class MasterAccountDetailPage : MasterAccountDetailPageXaml
	{
		public MasterAccountDetailPage (CardModel card)
		{
			InitializeComponent ();
			BindingContext = new MasterAccountDetailViewModel(Navigation, card);
		}
	}

    public abstract partial class MasterAccountDetailPageXaml: ModelBoundContentPage<MasterAccountDetailViewModel> {}
}
