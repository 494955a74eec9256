using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.Pages.Shops
{
    /// <summary>
    /// Closes the generic page base over ShopsViewModel for the iOS shops page, which builds its
    /// views in code (ShopsPage.iOS.cs).
    /// </summary>
    public abstract class ShopPageiOSXaml : ModelBoundContentPage<ShopsViewModel>
    {
    }
}
