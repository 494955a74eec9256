/*
 * Holds the one message shown by the detail page; it loads nothing itself, and MessageItem is
 * filled by the page right after construction, with changes going through SetObservableProperty
 * for the bound view.
 */
using Contracts.Customer;
using GalaSoft.MvvmLight;
using Xamarin.Forms;
using Jalnerel.Mobile.SharedServices.PersonalCampaign;
using Jalnerel.Mobile.ViewModels.Base;

namespace Jalnerel.Mobile.ViewModels.Account
{
    public class MessageDetailViewModel : BaseViewModel
    {
        private IPrivateOfficeMessageModel _messageItem;
        public MessageDetailViewModel(INavigation navigation)
            : base(navigation)
        {
           
        }

        public IPrivateOfficeMessageModel MessageItem
        {
            get
            {
                return _messageItem;
            }
            set
            {
                SetObservableProperty(ref _messageItem, value, nameof(MessageItem));
            }
        }
    }
}
