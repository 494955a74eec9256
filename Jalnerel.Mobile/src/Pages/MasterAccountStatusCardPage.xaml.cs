/*
 * Page for one card's status: it binds a MasterAccountStatusCardViewModel built from that card and
 * the page's navigation, with a XAML base typed to that view model.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages
{
	public partial class MasterAccountStatusCardPage : MasterAccountStatusCardPageXaml
	{
		public MasterAccountStatusCardPage (CardModel card)
		{
			InitializeComponent ();
			BindingContext = new MasterAccountStatusCardViewModel(Navigation, card);
		}
	}

    public abstract partial class MasterAccountStatusCardPageXaml: ModelBoundContentPage<MasterAccountStatusCardViewModel> {}
}
