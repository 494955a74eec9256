/*
 * Closes BasePhotoPage over RateShopViewModel as a non-generic abstract base type named PageXaml.
 */
namespace Jalnerel.Mobile.Pages
{
    using FormsToolkit;
    using Jalnerel.Mobile.Pages.FeedBacks;
    using Jalnerel.Mobile.ViewModels;
    using CommonServiceLocator;
    using Xamarin.Forms;

    public abstract class PageXaml : BasePhotoPage<RateShopViewModel> 
    { 
    }
}
