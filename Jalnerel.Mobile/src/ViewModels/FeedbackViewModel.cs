/*
 * Backs a feedback list screen. The constructor resets the shared static flag and starts with an
 * empty list. Loading refuses to overlap by checking IsBusy, records whether the user is signed
 * in, and queues the busy and refresh flags to be cleared on the main thread.
 */
using GalaSoft.MvvmLight.Command;
using Jalnerel.Mobile.Api;
using static Jalnerel.Mobile.App;
using Jalnerel.Mobile.Helpers.Validators;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Customer;
using Jalnerel.Mobile.SharedServices.Feedback;
using Jalnerel.Mobile.SharedServices.LoyaltyCard;
using Jalnerel.Mobile.SharedServices.Session;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.ViewModels.ResultModel;
using CommonServiceLocator;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Collections.ObjectModel;

using FormsToolkit;
using Jalnerel.MobileXF.Helpers;
using Jalnerel.Mobile.Views;
using Jalnerel.Mobile.TabBarPages;
using Jalnerel.Mobile.Helpers;
using System.Linq;

namespace Jalnerel.Mobile.ViewModels
{
    public class FeedbackViewModel : BaseViewModel
    {
        /// <summary>
        /// Static, so every instance shares it; each new FeedbackViewModel sets it back to false.
        /// </summary>
        public static bool isPopNew = false;

        private bool _isRegUser;
        private bool _feedbackListEmpty;
        private ObservableCollection<FeedbackModel> _feedbackList;
        public FeedbackViewModel(INavigation navigation)
            : base(navigation)
        {
            isPopNew = false;
            IsRegUser = false;
            // Starting from an empty collection rather than null sets FeedbackListEmpty to true
            // through the setter. It also lets Clear work on a fresh instance.
            FeedbackList = Enumerable.Empty<FeedbackModel>().ToObservableCollection();
            NewFeedbackCommand = new Command(() =>
            {
                
            });
        }

        public bool IsRegUser
        {
            get { return _isRegUser; }
            set { SetObservableProperty(ref _isRegUser, value); }
        }

        public bool FeedbackListEmpty
        {
            get { return _feedbackListEmpty; }
            set { this.SetObservableProperty(ref _feedbackListEmpty, value); }
        }

        public ObservableCollection<FeedbackModel> FeedbackList
        {
            get { return _feedbackList; }
            set
            {
                // Computed once per assignment: null or zero items gives true.
                if (value == null || value.Count == 0)
                {
                    FeedbackListEmpty = true;
                    
                }
                else
                {
                    FeedbackListEmpty = false;
                }

                this.SetObservableProperty(ref _feedbackList, value);
            }
        }

        public ICommand NewFeedbackCommand
        {
            get;
            set;
        }

        public async override Task ExecuteLoadCommand(bool refresh)
        {
            // A second load while one is running only stops the refresh indicator and returns, so
            // pull-to-refresh doesn't keep spinning.
            if (IsBusy)
            {
                IsRefreshing = false;
                return;
            }
            
            IsBusy = true;

            // A registered user is one the account service no longer needs to sign in.
            IsRegUser = !AccountService.NeedToSignIn;

            // The reset is posted to the main thread, so the bound busy and refreshing flags
            // change on the UI thread after this method queues it.
            Device.BeginInvokeOnMainThread(() =>
            {
                IsBusy = false;
                IsRefreshing = false;
            });
            await Task.Factory.StartNew(()=> {
                
            });
        }

        public override void Clear()
        {
            FeedbackList.Clear();
            base.Clear();
        }
    }
}
