/*
 * Builds the list of coupon history entries for a page. The constructor starts a background task
 * that fetches coupon records from App.CouponService, copies each into a MyCouponModel, and
 * publishes the whole list through MyCouponsHistory, whose setter goes through
 * SetObservableProperty.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Contracts.Customer;
using Jalnerel.Mobile.Services.Navigation;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
	public class MyCouponsHistoryViewModel : BaseViewModel
	{
        private ObservableCollection<MyCouponModel> _myCouponsList;

        public MyCouponsHistoryViewModel(INavigation navigation) : base(navigation)
        {
            // The load runs in the background, so the constructor returns before any data arrives,
            // and MyCouponsHistory stays null until the task assigns it.
            LoadHistory();
        }

        public ObservableCollection<MyCouponModel> MyCouponsHistory
        {
            get { return _myCouponsList; }
            set { SetObservableProperty(ref _myCouponsList, value); }
        }

        void LoadHistory ()
        {
            // StartNew with an async lambda yields a task wrapping the inner task, and nothing
            // here awaits either one. The property is assigned inside that task after the await,
            // not on the constructor's thread.
            Task.Factory.StartNew(async () =>
            {
                var myCoupons = await App.CouponService.GetMyCouponsHistoryAsync();
                // A fresh collection replaces the old one in a single assignment instead of items
                // being added one by one, so a bound list sees one property change. Each record's
                // fields are copied one to one.
                MyCouponsHistory = new ObservableCollection<MyCouponModel>(myCoupons.Select(c => new MyCouponModel()
                {
                    ActualEnd = c.ActualEnd,
                    ActualStart = c.ActualStart,
                    BarcodeVisualizationTypeCode = c.BarcodeVisualizationTypeCode,
                    CardId = c.CardId,
                    ContactId = c.ContactId,
                    Description = c.Description,
                    Id = c.Id,
                    IsActive = c.IsActive,
                    IsPurchased = c.IsPurchased,
                    LogoUrl = c.LogoUrl,
                    Name = c.Name,
                    Number = c.Number,
                    PartnerId = c.PartnerId,
                    PartnerName = c.PartnerName,
                    StatusType = c.StatusType,
                }));
            });
        }
	}
}
