/*
 * Non-generic abstract base that fixes ModelBoundContentPage's view-model type to
 * MessagesViewModel for the messages page.
 */
namespace Jalnerel.Mobile.Pages.Account
{
    using Base;
    using Xamarin.Forms;
    using ViewModels.Account;
    
    public abstract class MessagesPageXaml : ModelBoundContentPage<MessagesViewModel>
    {
        protected MessagesPageXaml()
        {
        }
    }
}
