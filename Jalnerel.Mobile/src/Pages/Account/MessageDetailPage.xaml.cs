/*
 * Shows one private-office message in detail. The constructor builds a MessageDetailViewModel
 * around this page's navigation, makes it the binding context, and then passes in the message item
 * it was given.
 */
using Xamarin.Forms;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.Account;
using Jalnerel.Mobile.SharedServices.PersonalCampaign;
namespace Jalnerel.Mobile.Pages.Account
{
    public partial class MessageDetailPage : MessageDetailPageXaml
    {
        public MessageDetailPage(IPrivateOfficeMessageModel item)
        {
            InitializeComponent();
            this.BindingContext = new MessageDetailViewModel(Navigation);
            this.ViewModel.MessageItem = item;
        }
    }

    public abstract class MessageDetailPageXaml : ModelBoundContentPage<MessageDetailViewModel>
    {

    }
}
