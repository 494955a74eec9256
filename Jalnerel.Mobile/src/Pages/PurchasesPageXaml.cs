/*
 * Closes the generic ModelBoundTabbedPage over PurchasesViewModel, giving the purchases tabs a
 * non-generic abstract base class.
 */
namespace Jalnerel.Mobile.Pages
{
    using Jalnerel.Mobile.Constants;
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.Models;
    using Jalnerel.Mobile.Pages.Base;
    using Jalnerel.Mobile.ViewModels;
    using CommonServiceLocator;
    using Xamarin.Forms;

    public abstract class PurchasesPageXaml : ModelBoundTabbedPage<PurchasesViewModel>
    {
    }
}
