/*
 * Code-behind for the card confirmation page. The constructor loads the XAML, then binds a
 * MasterAccountCardConfirmViewModel built with the page's Navigation and with the token and card
 * number passed in by the caller.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public partial class MasterAccountCardConfirmPage : MasterAccountCardConfirmPageXaml
	{
        public MasterAccountCardConfirmPage(string token, string numberCard)
		{
			InitializeComponent ();

            BindingContext = new MasterAccountCardConfirmViewModel(Navigation)
            {
                Token = token,
                NumberCard = numberCard
            };

		}
	}

    public abstract partial class MasterAccountCardConfirmPageXaml: ModelBoundContentPage<MasterAccountCardConfirmViewModel> {}
}
