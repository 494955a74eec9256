/*
 * Closes ModelBoundContentPage over StocksViewModel as a non-generic abstract base for the stocks
 * page.
 */
namespace Jalnerel.Mobile.Pages
{
    using Jalnerel.Mobile.Constants;
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.Pages.Base;
    using Jalnerel.Mobile.ViewModels;
    using Xamarin.Forms;

    public abstract class StocksPageXaml : ModelBoundContentPage<StocksViewModel> {}
}
