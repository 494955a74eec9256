using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Jalnerel.Mobile.Pages
{
	public abstract class StockDetalPageXaml : Jalnerel.Mobile.Pages.Base.ModelBoundContentPage<Jalnerel.Mobile.ViewModels.StockDetailViewModel>
	{
	}
}
