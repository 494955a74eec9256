/*
 * Non-generic abstract base that fixes ModelBoundContentPage's view-model type to
 * RegistrationViewModel for the registration page.
 */
namespace Jalnerel.Mobile.Pages.Account
{
    using FormsToolkit;
    using Base;
    using Xamarin.Forms;
    using ViewModels.Account;
    
    public abstract class RegistrationPageXaml : ModelBoundContentPage<RegistrationViewModel>
    {
        protected RegistrationPageXaml()
        {
        }
    }
}
