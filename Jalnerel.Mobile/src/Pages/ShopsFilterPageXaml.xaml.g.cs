using System.CodeDom.Compiler;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Jalnerel.Mobile.Pages
{
	public abstract class ShopsFilterPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.ShopsFilterViewModel>
	{
	}
}
