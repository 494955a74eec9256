/*
 * Buys one coupon through the coupon service when BuyCommand runs. Coupon must be set before that,
 * because the command reads Coupon.Id and Coupon.Price. The result's status and issued entities
 * decide which alert is sent through MessagingService. Only a success that actually issued coupons
 * lowers the local account balance, by the coupon price. Each alert's OnCompleted pops this page
 * once the user dismisses it.
 */
using System;
using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels.ItemViewModel;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.ViewModels.Base;
using FormsToolkit;
using Jalnerel.Models;
using Contracts.Customer;
using FFImageLoading.Forms;
using Jalnerel.Mobile.Pages.MyCoupons;

namespace Jalnerel.Mobile
{
    public class SelectedCouponViewModel : BaseViewModel
    {
         /// <summary>
         /// A public field, not a notifying property. The page assigns it once, right after
         /// construction.
         /// </summary>
         public PurchasableCouponModel Coupon;
        public SelectedCouponViewModel(INavigation navigation) : base(navigation)
        {
            // Each outcome ends in one alert that pops the page: no coupon issued, coupons issued,
            // or errors. A null result shows nothing and stays on the page.
            BuyCommand = new Command(async () => {
                var result = await App.CouponService.PurchaseCouponAsync(Coupon.Id);
                if (result != null)
                {
                    // A missing ResultInfo yields a null status, which does not equal Success, so
                    // it takes the error path below.
                    if (result.ResultInfo?.Status == (int)Contracts.Shared.Enums.ResultStatus.Success)
                    {
                        // A success that issued no coupon gets the already-bought message, and the
                        // balance is left unchanged.
                        if (result.Entity == null || result.Entity.Count == 0)
                        {
                            MessagingService.Current.SendMessage<MessagingServiceAlert>(MessageKeys.Alert, new MessagingServiceAlert
                            {
                                Title = Localize.AppResources.TextWindowHeader,
                                Message = Localize.AppResources.
                                      TextCooponAllreadyByu,
                                Cancel = Localize.AppResources.ButtonOk,
                                OnCompleted = async () => await Navigation.PopAsync()
                            });
                            return;
                        }
                        // Adjusts the locally held balance by the coupon price only after the
                        // service reports an issued coupon.
                        App.AccountService.DecreaseBalance(Coupon.Price);
                        MessagingService.Current.SendMessage<MessagingServiceAlert>(MessageKeys.Alert, new MessagingServiceAlert
                        {
                            Title = Localize.AppResources.TextWindowHeader,
                            Message = Localize.AppResources.
                                  TextCouponSuccessfullyAdded,
                            Cancel = Localize.AppResources.ButtonOk,
                            OnCompleted = async () => await Navigation.PopAsync()
                        });
                        return;
                    }
                    // Reached for any status other than Success, including a null ResultInfo.
                    MessagingService.Current.SendMessage<MessagingServiceAlert>(MessageKeys.Alert, new MessagingServiceAlert
                    {
                        Title = Localize.AppResources.TextWindowHeader,
                        Message = Localize.AppResources.
                              TextCouponSuccessfullyError,
                        Cancel = Localize.AppResources.ButtonOk,
                        OnCompleted = async () => await Navigation.PopAsync()
                    });

                }
            });
        }

        /// <summary>
        /// Assigned in the constructor. The setter is public as well.
        /// </summary>
        public System.Windows.Input.ICommand BuyCommand { get; set; }
    }
}
