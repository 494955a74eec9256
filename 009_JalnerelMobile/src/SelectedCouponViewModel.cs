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
         public PurchasableCouponModel Coupon;
        public SelectedCouponViewModel(INavigation navigation) : base(navigation)
        {
            // Each outcome ends in one alert that pops the page: Output not empty, no errors with
            // empty Output, or errors. A null result shows nothing and stays on the page.
            BuyCommand = new Command(async () => {
                var result = await App.CouponService.BuyAsync(Coupon.Id);
                if (result != null)
                {
                    if (!result.HasErrors)
                    {
                        // A non-empty Output gets the already-bought message, and the balance is
                        // left unchanged.
                        if (result.Output.Count > 0)
                        {
                            MessagingService.Current.SendMessage<MessagingServiceAlert>(MessageKeys.Alert, new MessagingServiceAlert
                            {
                                Title = Localize.AppResources.TextWindowHeader,
                                Message = Localize.AppResources.
                                      TextCooponAllreadyByu,
                                Cancel = Localize.AppResources.ButtonOk,
                                OnCompleted = async () => await App.Navigator.PopAsync()
                            });
                            return;
                        }
                        // The balance is reduced on the client by the coupon price only on this
                        // path; it is not reloaded here.
                        App.AccountService.DecreaseBalance(Coupon.Price);
                        MessagingService.Current.SendMessage<MessagingServiceAlert>(MessageKeys.Alert, new MessagingServiceAlert
                        {
                            Title = Localize.AppResources.TextWindowHeader,
                            Message = Localize.AppResources.
                                  TextCouponSuccessfullyAdded,
                            Cancel = Localize.AppResources.ButtonOk,
                            OnCompleted = async () => await App.Navigator.PopAsync()
                        });
                        return;
                    }
                    MessagingService.Current.SendMessage<MessagingServiceAlert>(MessageKeys.Alert, new MessagingServiceAlert
                    {
                        Title = Localize.AppResources.TextWindowHeader,
                        Message = Localize.AppResources.
                              TextCouponSuccessfullyError,
                        Cancel = Localize.AppResources.ButtonOk,
                        OnCompleted = async () => await App.Navigator.PopAsync()
                    });

                }
            });
        }

        public System.Windows.Input.ICommand BuyCommand { get; set; }
    }
}
