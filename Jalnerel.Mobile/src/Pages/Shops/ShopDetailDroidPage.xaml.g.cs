using System.CodeDom.Compiler;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Jalnerel.Mobile.Pages.Shops
{
	public abstract class ShopDetailDroidPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.ShopDetailViewModel>
	{
	}
}
