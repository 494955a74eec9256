/*
 * Non-generic abstract base that fixes ModelBoundContentPage's view-model type to
 * ChangeCardViewModel for the change-card page.
 */
namespace Jalnerel.Mobile.Pages.Account
{
    using Base;
    using Xamarin.Forms;
    using ViewModels.Account;
    
    public abstract class ChangeCardPageXaml : ModelBoundContentPage<ChangeCardViewModel>
    {
        protected ChangeCardPageXaml()
        {
        }
    }
}
