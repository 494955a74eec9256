/*
 * Closes ModelBoundContentPage over RegionViewModel as a non-generic abstract base, which
 * RegionPage derives from before setting its binding context.
 */
namespace Jalnerel.Mobile.Pages
{
    using Jalnerel.Mobile.Core.Localize;
    using Jalnerel.Mobile.Core.Services;
    using Jalnerel.Mobile.Enums;
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.Pages.Base;
    using Jalnerel.Mobile.ViewModels;
    using CommonServiceLocator;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    

    public abstract class RegionPageXaml : ModelBoundContentPage<RegionViewModel>
    {
    }
}
