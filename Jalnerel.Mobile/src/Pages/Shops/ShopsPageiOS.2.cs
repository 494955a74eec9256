using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.Shops
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ShopsPageiOS : ShopPageiOSXaml
	{
		
	}
}
