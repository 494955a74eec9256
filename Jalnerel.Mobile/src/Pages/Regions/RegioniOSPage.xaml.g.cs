using System.CodeDom.Compiler;
using FFImageLoading.Forms;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Jalnerel.Mobile.Pages.Regions
{
	public abstract class RegioniOSPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.RegionViewModel>
	{
	}
}
