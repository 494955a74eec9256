/*
 * Holds a page's list of private-office messages, loaded from App.PersonalCampaignService on a
 * background task, with an EmptyList flag for whether the list has items. The flag is recomputed
 * only when MessageList is assigned, so changing the existing collection in place leaves it as it
 * was.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using GalaSoft.MvvmLight.Helpers;

using Jalnerel.Mobile.SharedServices.PersonalCampaign;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.MobileXF.Helpers;

using Xamarin.Forms;

using Jalnerel.Mobile;

namespace Jalnerel.Mobile.ViewModels.Account
{
    public class MessagesViewModel : BaseViewModel
    {
        private bool _emptyList;
        private ObservableCollection<IPrivateOfficeMessageModel> _messageList;
        #region Ctor
        public MessagesViewModel(INavigation navigation) : base(navigation)
        {
            EmptyList = false;
            MessageList = new ObservableCollection<IPrivateOfficeMessageModel>();
        }
        #endregion

        #region Properties

        public bool EmptyList
        {
            get
            {
                return _emptyList;
            }

            set
            {
                SetObservableProperty(ref _emptyList, value, "EmptyList");
            }
        }

        /// <summary>
        /// Текущий список сообщений.
        /// </summary>
        public ObservableCollection<IPrivateOfficeMessageModel> MessageList
        {
             get
            {
                return _messageList;
            }

            set
             {
                 // Null and a zero-count collection both count as empty, and EmptyList is updated
                 // before the backing field, so its change notification is raised first.
                 if (value == null || value.Count==0) 
                     EmptyList = true;
                 else
                     EmptyList = false;
                 SetObservableProperty(ref _messageList, value, "MessageList");
             }
        }
        #endregion

        #region Methods
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // The service call and the MessageList assignment both run inside the started task, so
            // the setter's notifications are raised from that task rather than the caller.
            await Task.Factory.StartNew(() => 
                MessageList = App.PersonalCampaignService.GetAllMessageByContact().ToObservableCollection()
                );
        }

        /// <summary>
        /// Очистка данных страницы
        /// </summary>
        public override void Clear()
        {
            // Empties the current collection in place rather than assigning a new one, so
            // EmptyList keeps its previous value.
            if (MessageList != null)
                MessageList.Clear();

            base.Clear();
        }
        #endregion
    }
}
