/*
 * Shows one feedback entry: assigning Item raises a change notification, and loading copies the
 * entry's title into the page title.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.TabBarPages;
using Jalnerel.Mobile.Views;
using Jalnerel.Mobile.Framework.Customer;

namespace Jalnerel.Mobile.ViewModels
{
    public class FeedbackDetailViewModel : BaseViewModel
    {
        public FeedbackDetailViewModel(INavigation navigation)
            : base(navigation)
        {
            
        }
        private SharedServices.Feedback.FeedbackModel _item;
        public SharedServices.Feedback.FeedbackModel Item
        {
            get { return _item; }
            set
            {
                _item = value;
                OnPropertyChanged("Item");
            }
        }

        /// <summary>
        /// Item must be assigned before loading, since its Title is read inside the started task.
        /// The await returns once that assignment has run.
        /// </summary>
        public async override Task ExecuteLoadCommand(bool refresh)
        {
            await Task.Factory.StartNew(()=> {
                Title = Item.Title;
            });
        }
    }
}
