/*
 * Code-behind that loads the page's XAML and then binds it to a new MasterAccountAddCardViewModel,
 * which receives the page's Navigation.
 */
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages
{
	public partial class MasterAccountAddCardPage : MasterAccountAddCardPageXaml
	{
		public MasterAccountAddCardPage ()
		{
			InitializeComponent ();

            BindingContext = new MasterAccountAddCardViewModel(Navigation);
		}
	}

    public abstract partial class MasterAccountAddCardPageXaml: ModelBoundContentPage<MasterAccountAddCardViewModel> {}
}
