using ImageCircle.Forms.Plugin.Abstractions;
using Jalnerel.Mobile.LocalServices;
using Jalnerel.Mobile.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Controls;
using Jalnerel.Data.Shops;
using Jalnerel.Mobile.Controls.Map;
using Jalnerel.Data;

namespace Jalnerel.Mobile.Pages.Shops
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShopsPageiOS : ShopPageiOSXaml
	{
	}
}
