/*
 * Loads the purchasable coupons once, when the view model is constructed. Each emission from the
 * coupon service is mapped to a PurchasableCouponModel whose buy and alert state comes from the
 * active card's balance. The result is published through Coupons.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels.Reports;
using Jalnerel.Mobile.Pages.Balance;
using FormsToolkit;
using System.Collections.Generic;
using System.Threading.Tasks;
using Jalnerel.Models;
using Jalnerel.MobileXF.Helpers;

namespace Jalnerel.Mobile
{
    public class CouponsViewModel : BaseViewModel
    {
        /// <summary>
        /// Stays null until the background load assigns it.
        /// </summary>
        ObservableCollection<PurchasableCouponModel> _couponsList;
        public CouponsViewModel(INavigation navigation) : base(navigation)
        {
            LoadCoupons();
        }

        public ObservableCollection<PurchasableCouponModel> Coupons
        {
            get { return _couponsList; }
            set { SetObservableProperty(ref _couponsList, value); }
        }

        private void LoadCoupons()
        {
            // StartNew with an async lambda returns a Task wrapping the inner task. Nothing awaits
            // it, so the constructor returns at once and the load finishes later on a pool thread.
            Task.Factory.StartNew(async () => { 
                IEnumerable<Contracts.Customer.PurchasableCouponEmission> list = await App.CouponService.GetCouponsAsync();
                // A coupon can be bought only when the balance is strictly greater than the price.
                // With balance 150 and price 100 the buy button is enabled, the alert is hidden
                // and the first colour is used. With balance 100 and price 100 the button is
                // disabled, the alert shows and the grey colour is used.
                this.Coupons = list.Select(c=> new PurchasableCouponModel { 
                    ActualEnd = c.ActualEnd,
                    ActualStart = c.ActualStart,
                    Description = c.Description,
                    Id = c.Id,
                    ImageUrl = c.ImageUrl,
                    Name = c.Name,
                    Price = c.Price,
                    VisibleAlertLable = App.AccountService.ActiveCard.ActiveBalance > c.Price? false:true,
                    Color   = App.AccountService.ActiveCard.ActiveBalance > c.Price? "#f35c23": "#ffd3d3d3",   
                    EnableBuyButton = App.AccountService.ActiveCard.ActiveBalance > c.Price
                }).ToObservableCollection();
            });
        }
    }
}
