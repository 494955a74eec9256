/*
 * Hosts the iOS shop list page: it builds a ShopsViewModel from the constructor arguments, binds
 * it as the page's context, and sends taps from both the shop list and the favorite list to the
 * view model's TapCommand. It also listens on MessagingCenter for string messages, showing a
 * confirm dialog that can log out, and clearing an initialization flag when an account message
 * arrives.
 */
using System;
using Acr.UserDialogs;
using Jalnerel.Data;
using Jalnerel.Data.Interfaces;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.Shops
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShopsPageiOS : ShopPageiOSXaml
    {
        /// <summary>
        /// Created once in Init, then used both as the BindingContext and as the target for tap
        /// forwarding.
        /// </summary>
        private ShopsViewModel viewModel;

        #region constructor

        public ShopsPageiOS(bool showFavorite, bool isChooseShop = false, Guid? regionId = null)
        {
            Init(showFavorite, isChooseShop, regionId);
        }

        /// <summary>
        /// Defaults to showing favorites, with choose mode off and no region.
        /// </summary>
        public ShopsPageiOS()
        {
            Init(true, false);
        }

        private void Init(bool showFavorite, bool isChooseShop, Guid? regionId = null)
        {
            // Must run before lvShopList and lvFavoriteShopList are used below, since those
            // controls come from the XAML.
            InitializeComponent();

            this.viewModel = new ShopsViewModel(showFavorite, this.Navigation, isChooseShop)
            {
                ShowFavorite = showFavorite,
            };

            // Set before the binding context is assigned, so the bound view model already carries
            // the region; null is passed through unchanged.
            viewModel.RegionId = regionId;
            this.BindingContext = this.viewModel;

            MessagingCenter.Subscribe<string>(this, "DISPLAY_ALERT", async sender =>
            {
                IUserDialogs userDialogs = DependencyService.Get<IUserDialogs>();

                // Without a registered dialog service the message is dropped and no dialog is
                // shown.
                if (userDialogs == null)
                {
                    return;
                }

                var alertConfig = new ConfirmConfig()
                {
                    Message = sender,
                    CancelText = AppResources.ButtonYes,
                    OkText = AppResources.ButtonYesReally,
                    Title = AppResources.AlertCaption,
                    Cancel = new ActionSheetOption(AppResources.ButtonYesReally),
                    Action = async b =>
                    {
                        // Logout runs only when Confirm reports false, which is the choice
                        // labelled by CancelText and the Cancel option.
                        if (b == false)
                        {
                            try
                            {
                                var bridge = DependencyService.Get<IDataBridge>();

                                bridge.LogOut();
                            }
                            catch (Exception exc)
                            {
                                // A failed logout is shown to the user with the exception message
                                // rather than thrown out of the callback.
                                await
                                    this.DisplayAlert(AppResources.AlertCaption,
                                        "Не удалось удалить адрес.\r\n\r\n" + exc.Message,
                                        AppResources.ButtonOk);
                            }
                        }
                    },
                };
                userDialogs.Confirm(alertConfig);
            });

            MessagingCenter.Subscribe<string>(this, "ACCOUNT", sender =>
            {
                // Each ACCOUNT message marks the page's ViewModel property as not initialized.
                ViewModel.IsInitialized = false;
            });

            this.lvShopList.ItemTapped += OnItemTapped;

            this.lvFavoriteShopList.ItemTapped += OnItemTapped;
        }

        #endregion
        #region On Event From Markup
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A tap is ignored when the item is null or the command is missing or refuses.
            // CanExecute receives the event args, while Execute receives the tapped item.
            if (e.Item != null && viewModel.TapCommand != null && viewModel.TapCommand.CanExecute(e))
                viewModel.TapCommand.Execute(e.Item);
        }
        #endregion
    }
}
