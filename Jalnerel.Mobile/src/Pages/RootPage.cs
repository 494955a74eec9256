/*
 * Hosts the master-detail shell: the constructor sets the menu as Master, shows Stocks through
 * NavigateAsync and queues SettingsPage to prebuild most other pages into the Pages cache.
 * NavigateAsync takes a page from that cache or builds it with GetPageOfType. On Android it pushes
 * the page onto the Detail's stack and trims older pages; elsewhere it wraps the page in a fresh
 * OfficeBaseNavigationPage. CurrentType records the entry shown, and OnAppearing offers a modal
 * login once per process.
 */
namespace Jalnerel.Mobile.Pages
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Jalnerel.Mobile.Enums;
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.Pages.Account;
    using Jalnerel.Mobile.Pages.Base;
    using Jalnerel.Mobile.Pages.Coupons;
    using Xamarin.Forms;

    public class RootPage : MasterDetailPage
    {
        private bool IsLoadPageBuzy = false;
        
        private MenuType CurrentType;

        public RootPage()
        {
            this.Title = AppResources.TextMainScreen;
            this.Icon = (FileImageSource)"menu.png";

            this.Pages = new Dictionary<MenuType, Page>();

            var menuPage = PlatfromPageFactory.GetMenuPage(this, "Menu");

            this.Master = menuPage;

            // Not awaited. Pages is empty and Detail is null, so SetDetailIfNull makes the new
            // StocksPage the Detail and sets CurrentType; on Android the same-type check then
            // returns without a push, while other platforms wrap it again.
            this.NavigateAsync(MenuType.Stocks);
            // Builds the other menu pages into the cache once the UI thread is free, where the
            // menu's NavigateAsync also uses it. Stocks, Coupons and MyCoupons are built only on demand.
            Device.BeginInvokeOnMainThread(SettingsPage);
        }

        public Page PreviousePage { get; set; }

        /// <summary>
        /// Cache of built pages by menu type, filled by NavigateAsync and SettingsPage; both check
        /// ContainsKey before Add and never store null.
        /// </summary>
        private Dictionary<MenuType, Page> Pages { get; set; }

        /// <summary>
        /// Static, so the sign-in check runs on the first appearance of any RootPage in the
        /// process, not once per instance.
        /// </summary>
        private static bool isFirst = true;
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (isFirst)
            {
                if (App.AccountService.NeedToSignIn)
                    await Navigation.PushModalAsync(new ImageBaseNavigationPage(Navigation, PlatfromPageFactory.GetLoginPage()), false);

                isFirst = false; 
            }
        }

        /// <summary>
        /// Shows the page for id in the Detail area, closing the menu except on non-Android
        /// tablets; every exit resets IsLoadPageBuzy to false.
        /// </summary>
        public async Task NavigateAsync(MenuType id, bool isPushClub = false)
        {
            // Once Coupons or MyCoupons is cached, each call evicts the requested entry so it is
            // rebuilt below; after visiting Coupons, opening Shops creates a new Shops page.
            if (Pages.ContainsKey(MenuType.Coupons) || Pages.ContainsKey(MenuType.MyCoupons))
            {
                Pages.Remove(id);
            }
            // Builds on a cache miss; a type the switch does not handle yields null and is not
            // cached.
            if (!Pages.ContainsKey(id))
            {
                var page = this.GetPageOfType(id);
                if (page != null)
                {
                    this.SetDetailIfNull(page, id);
                    Pages.Add(id, page);
                }
            }

            var newPage = Pages[id];

            if (newPage == null)
            {
                this.IsLoadPageBuzy = false;
                return;
            }

            if (Device.OS == TargetPlatform.Android)
            {
                // Choosing the entry already shown only closes the menu, with no push.
                if (this.CurrentType == id)
                {
                    this.IsPresented = false;
                    this.IsLoadPageBuzy = false;
                    return;
                }

                this.CurrentType = id;

                await this.Detail.Navigation.PushAsync(newPage);

                this.IsPresented = false;

                
                // Trimming after the push removes older pages from index 0 until only the new page
                // is left, so back navigation cannot return to the previous entry.
                while (this.Detail.Navigation.NavigationStack.Count > 1)
                {
                    this.Detail.Navigation.RemovePage(this.Detail.Navigation.NavigationStack[0]);
                }
            }
            else
            {
                try
                {
                    // Each navigation replaces Detail with a new wrapper, discarding the previous
                    // detail stack.
                    this.Detail = new OfficeBaseNavigationPage(newPage);
                }
                catch (Exception)
                {
                    // simply try again
                    this.Detail = new OfficeBaseNavigationPage(newPage);
                }

                // If not a tablet then close menu
                if (Device.Idiom != TargetIdiom.Tablet)
                {
                    this.IsPresented = false;
                }

                this.CurrentType = id;
            }

            this.IsLoadPageBuzy = false;
        }

        /// <summary>
        /// Acts only while Detail is unset, as in the constructor's first NavigateAsync; afterwards
        /// Detail and CurrentType are left alone.
        /// </summary>
        private void SetDetailIfNull(Page page, MenuType type)
        {
            if (this.Detail == null && page != null)
            {
                Detail = new OfficeBaseNavigationPage(page);
                this.CurrentType = type;
            }
        }

        /// <summary>
        /// Creates a new page on each call, some directly and some through PlatfromPageFactory; a
        /// type with no case returns null.
        /// </summary>
        private Page GetPageOfType(MenuType type)
        {
            Page page = null;

            switch (type)
            {
                case MenuType.Stocks:
                    page = new StocksPage { Title = AppResources.MenuItemPromotions, Icon = new FileImageSource { File = "stocks.png" } };
                    break;
                case MenuType.Purchases:
                    page = new PurchasesPage(0) { Title = AppResources.TextCheques };
                    break;
                case MenuType.Coupons:
                    page = new CouponsPage { Title = "Купоны" };
                    break;
                case MenuType.Shops:
                    page = PlatfromPageFactory.GetShopsPage(AppResources.MenuItemsShops);
                    break;
                case MenuType.Rates:
                    page = new RateShopPage { Title = AppResources.MenuRateShop, Icon = new FileImageSource { File = "shops.png" } };
                    break;
                case MenuType.MyOffice:
                    page = PlatfromPageFactory.GetMyOfficePage(AppResources.TextMyOffice);
                    break;
                case MenuType.Login:
                                         
                    // The factory's login page gets its title cleared and its icon replaced here.
                    var loginPage = PlatfromPageFactory.GetLoginPage();
                    loginPage.Title = string.Empty;
                    loginPage.Icon = new FileImageSource { File = "shops.png" };
                    page = loginPage;
                    break;
                case MenuType.Info:
                    page = new InfoPage { Title = AppResources.TextInformation, Icon = new FileImageSource { File = "shops.png" } };
                    break;
                case MenuType.MyCard:                   
                    page = PlatfromPageFactory.GetChangeCardPage(true, false, AppResources.TextMyCard);
                    break;
                case MenuType.FAQ:
                    page = new FAQPage(0);
                    break;
                case MenuType.MyCoupons:
                    page = new MyCouponsTabbedPage();
                    break;
                case MenuType.PersonalDiscount:
                    page = new PersonalDiscountPage { Title = AppResources.MenuItemPersonalDiscount };
                    break;
            }

            return page;
        }

        /// <summary>
        /// Runs on the UI thread. Types already cached by NavigateAsync are skipped, so a page is
        /// never added twice for the same key.
        /// </summary>
        private void SettingsPage()
        {
            // PersonalDiscount is also absent from this list, so it too is built only when
            // NavigateAsync first asks for it.
            List<MenuType> enums = new List<MenuType>();
            enums.Add(MenuType.Purchases);
            enums.Add(MenuType.Shops);
            enums.Add(MenuType.Rates);
            enums.Add(MenuType.MyOffice);
            enums.Add(MenuType.Login);
            enums.Add(MenuType.Info);
            enums.Add(MenuType.MyCard);
            enums.Add(MenuType.FAQ);
            
            foreach (MenuType item in enums)
            {
                if (!this.Pages.ContainsKey(item))
                {
                    var newPage = this.GetPageOfType(item);
                    if (newPage != null)
                        this.Pages.Add(item, newPage);
                }
            }
        }
    }
}
