/*
 * Fetches the current user's coupons from the app-wide coupon service in the background and
 * exposes them as a bindable collection of display models. Loading starts from the constructor.
 * When the service returns, each coupon is copied field by field into a model and the whole list
 * is swapped in through the property setter. A null result shows an error dialog instead and
 * leaves the list as it was.
 */
using System.Collections.ObjectModel;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Jalnerel.Models;
using System.Linq;
using Jalnerel.Mobile.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using Contracts.Customer;

namespace Jalnerel.Mobile
{
    public class MyCouponsViewModel : BaseViewModel
    {
        /// <summary>
        /// Stays null until the first successful load, so bindings must cope with no list.
        /// </summary>
        private ObservableCollection<MyCouponModel> _myCouponsList;

        public MyCouponsViewModel(INavigation navigation)
            : base(navigation)
        {
            // The constructor returns before any data arrives.
            LoadCoupons();
        }

        public ObservableCollection<MyCouponModel> MyCoupons
        {
            get { return _myCouponsList; }
            set { SetObservableProperty(ref _myCouponsList, value, nameof(MyCoupons)); }
        }

        private void LoadCoupons()
        {
            // The outer task ends at the first await, and neither task is awaited or inspected
            // here.
            Task.Factory.StartNew(async () =>
            {
                IEnumerable<Coupon> coupons = await App.CouponService.GetMyCouponsAsync();

                // Only null counts as failure; an empty sequence still yields an empty collection.
                if (coupons != null)
                {
                    // Consumers see the update through the property setter, not through collection
                    // change events.
                    MyCoupons = new ObservableCollection<MyCouponModel>(
                        coupons.Select(
                            c => new MyCouponModel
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
                                    StatusType = c.StatusType
                                }));
                }
                else
                {
                    DialogService.ShowError("Error");
                }
            });
        }
    }
}
