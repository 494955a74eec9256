using Akavache;
using Contracts.Shared;
using FormsToolkit;
using GalaSoft.MvvmLight.Ioc;
using Interfaces.Customer;
using Jalnerel.Data;
using Jalnerel.Mobile.Common;
using Jalnerel.Mobile.DataAccess;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Services;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Article;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Cheque;
using Jalnerel.Mobile.SharedServices.Club;
using Jalnerel.Mobile.SharedServices.Coupon;
using Jalnerel.Mobile.SharedServices.Error;
using Jalnerel.Mobile.SharedServices.Facilities;
using Jalnerel.Mobile.SharedServices.Feedback;
using Jalnerel.Mobile.SharedServices.Geo;
using Jalnerel.Mobile.SharedServices.News;
using Jalnerel.Mobile.SharedServices.PersonalCampaign;
using Jalnerel.Mobile.SharedServices.Product;
using Jalnerel.Mobile.SharedServices.Purchase;
using Jalnerel.Mobile.SharedServices.Recipes;
using Jalnerel.Mobile.SharedServices.Recommendation;
using Jalnerel.Mobile.SharedServices.Region;
using Jalnerel.Mobile.SharedServices.Shop;
using CommonServiceLocator;
using Plugin.Connectivity;
using Simple.OData.Client;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Jalnerel.Mobile.Models.Parse;
using DataProviders.Odata.Mobile.Customer;
using DataProviders.Odata.Mobile.Shared;
using DataProviders.Odata.Mobile.Shared.Interfaces;
#if DROID
using Xamarin.Forms.Platform.Android;
using Jalnerel.Mobile.Droid;
#endif

namespace Jalnerel.Mobile {

    public partial class App : Application {
        public static Page DroidLoginPage { get; set;}

        public static bool IsConnected {
            get { return CrossConnectivity.Current.IsConnected; }
        }

        #region Services

        private static IAccountService _accountService;
        public static IAccountService AccountService {
            get { return _accountService ?? (_accountService = ServiceLocator.Current.GetInstance<IAccountService>()); }
        }

        private static IRegionService _regionService;
        public static IRegionService RegionService {
            get { return _regionService ?? (_regionService = ServiceLocator.Current.GetInstance<IRegionService>()); }
        }

        private static ICacheService _cacheService;
        public static ICacheService CacheService {
            get { return _cacheService ?? (_cacheService = ServiceLocator.Current.GetInstance<ICacheService>()); }
        }

        private static IShopsService _shopsService;
        public static IShopsService ShopsService {
            get { return _shopsService ?? (_shopsService = ServiceLocator.Current.GetInstance<IShopsService>()); }
        }

        private static INewsService _newsService;
        public static INewsService NewsService { get { return _newsService ?? (_newsService = ServiceLocator.Current.GetInstance<INewsService>()); } }

        private static IProductService _productService;
        public static IProductService ProductService { get { return _productService ?? (_productService = ServiceLocator.Current.GetInstance<IProductService>()); } }

        private static IRecipesService _recipesService;
        public static IRecipesService RecipesService { get { return _recipesService ?? (_recipesService = ServiceLocator.Current.GetInstance<IRecipesService>()); } }

        private static IPersonalCampaignService _personalCampaignService;
        public static IPersonalCampaignService PersonalCampaignService { get { return _personalCampaignService ?? (_personalCampaignService = ServiceLocator.Current.GetInstance<IPersonalCampaignService>()); } }

        private static IPurchaseService _purchaseService;
        public static IPurchaseService PurchaseService { get { return _purchaseService ?? (_purchaseService = ServiceLocator.Current.GetInstance<IPurchaseService>()); } }

        private static IChequeService _chequeService;
        public static IChequeService ChequeService { get { return _chequeService ?? (_chequeService = ServiceLocator.Current.GetInstance<IChequeService>()); } }

        private static IFacilityService _facilityService;
        public static IFacilityService FacilityService { get { return _facilityService ?? (_facilityService = ServiceLocator.Current.GetInstance<IFacilityService>()); } }

        private static IRecommendationService _recommendationService;
        public static IRecommendationService RecommendationService { get { return _recommendationService ?? (_recommendationService = ServiceLocator.Current.GetInstance<IRecommendationService>()); } }

        private static IErrorService _errorService;
        public static IErrorService ErrorService { get { return _errorService ?? (_errorService = ServiceLocator.Current.GetInstance<IErrorService>()); } }

        private static IClubService _clubService;
        public static IClubService ClubService { get { return _clubService ?? (_clubService = ServiceLocator.Current.GetInstance<IClubService>()); } }

        private static ICouponService _couponService;
        public static ICouponService CouponService { get { return _couponService ?? (_couponService = ServiceLocator.Current.GetInstance<ICouponService>()); } }

        private static IRateShopService _rateShopService;
        public static IRateShopService RateShopService { get { return _rateShopService ?? (_rateShopService = ServiceLocator.Current.GetInstance<IRateShopService>()); } }

        private static IFeedbackService _feedbackService;
        public static IFeedbackService FeedbackService { get { return _feedbackService ?? (_feedbackService = ServiceLocator.Current.GetInstance<IFeedbackService>()); } }

        private static IArticleService _articleService;
        public static IArticleService ArticleService { get { return _articleService ?? (_articleService = ServiceLocator.Current.GetInstance<IArticleService>()); } }
        #endregion

        #region User parameters

        public OAuthSettings OAuthSettings { get; private set; }

        public static double ScreenWidth { get; set; }

        public static double ScreenHeight { get; set; }
        #endregion

        #region events
        protected override void OnStart() {
            // Handle when your app starts
            MessagingService.Current.Subscribe<MessagingServiceAlert>("message", async (m, info) => {
                var task = Current?.MainPage?.DisplayAlert(info.Title, info.Message, info.Cancel);
                if (task == null)
                    return;
                await task;
                info?.OnCompleted?.Invoke();
            });

            LoadFromCache();
        }

        protected override void OnSleep() {
            // Handle when your app sleeps
        }

        protected override void OnResume() {
            // Handle when your app resumes
        }
        #endregion

        private static bool isFirst = true;

        void SetupApp() {
            if (!isFirst) return;

            isFirst = false;
            AppMapper.Init();
            DependencyService.Get<ICommon>().SetupApp();
			if (Device.OS != TargetPlatform.WinPhone)
            	DependencyService.Get<ICommon>().SetLocale();

            InitOdataContainers();
            InitOdatatRepositoryContainers();
            InitServicesContainers();
        }

        void InitServicesContainers() {
            if (!SimpleIoc.Default.IsRegistered<ICacheService>()) 
                SimpleIoc.Default.Register<ICacheService>(() => new Services.Cache.CacheService(Enumerable.Empty<Contracts.Shared.ErrorMessage>()));
            
            SimpleIoc.Default.Register<ISessionStateMonitor, Services.SessionStateMonitor>();
            SimpleIoc.Default.Register<IRegionService, RegionService>();
            SimpleIoc.Default.Register<IFacilityService, FacilityService>();

            SimpleIoc.Default.Register<IUserCustomerRepository, UserCustomerOdataRepository>();
            SimpleIoc.Default.Register<IRegionCustomerRepository, RegionCustomerOdataRepository>();

            SimpleIoc.Default.Register<IAccountService, AccountService>();
            SimpleIoc.Default.Register<IRecipesService, RecipesService>();
            SimpleIoc.Default.Register<IShopsService, ShopsService>();
            SimpleIoc.Default.Register<IPurchaseService, PurchaseService>();
            SimpleIoc.Default.Register<IRecommendationService, RecommendationService>();
            SimpleIoc.Default.Register<IChequeService, ChequeService>();
            SimpleIoc.Default.Register<INewsService, NewsService>();
            SimpleIoc.Default.Register<IRateShopService, RateShopService>();
            SimpleIoc.Default.Register<ICouponService, CouponService>();
            SimpleIoc.Default.Register<ISessionStateMonitor, SessionStateMonitor>();
            SimpleIoc.Default.Register<IFeedbackService, FeedbackService>();
            SimpleIoc.Default.Register<IPersonalCampaignService, PersonalCampaignService>();
            SimpleIoc.Default.Register<IProductService, ProductService>();
            SimpleIoc.Default.Register<IArticleService, ArticleService>();
            SimpleIoc.Default.Register<IClubService, ClubService>();
            SimpleIoc.Default.Register<IGeoService, GeoService>();
            SimpleIoc.Default.Register<IErrorService, ErrorService>();
        }

        void InitOdatatRepositoryContainers() {
            SimpleIoc.Default.Register<IIdentityCustomerRepository, IdentityCustomerOdataRepository>();
            SimpleIoc.Default.Register<IOrgUnitCustomerRepository, OrgUnitCustomerOdataRepository>();
            SimpleIoc.Default.Register<IOrgUnitFacilityCustomerRepository, OrgUnitFacilityCustomerOdataRepository>();
            SimpleIoc.Default.Register<IRatingCustomerRepository, RatingCustomerOdataRepository>();
            SimpleIoc.Default.Register<IBonusCustomerRepository, BonusCustomerOdataRepository>();
            SimpleIoc.Default.Register<IChequeCustomerRepository, ChequeCustomerOdataRepository>();
            SimpleIoc.Default.Register<IChequeItemCustomerRepository, ChequeItemCustomerOdataRepository>();
            SimpleIoc.Default.Register<ICardCustomerRepository, CardCustomerOdataRepository>();
            SimpleIoc.Default.Register<IContactCustomerRepository, ContactCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPartnerDataCustomerRepository, PartnerDataCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPartnerCustomerRepository, PartnerCustomerOdataRepository>();
            SimpleIoc.Default.Register<IProductArticleGroupCustomerRepository, ProductArticleGroupCustomerOdataRepository>();
            SimpleIoc.Default.Register<IChildCustomerRepository, ChildCustomerOdataRepository>();
            SimpleIoc.Default.Register<IProductArticleCustomerRepository, ProductArticleCustomerOdataRepository>();
            SimpleIoc.Default.Register<IProductCustomerRepository, ProductCustomerOdataRepository>();
            SimpleIoc.Default.Register<ICaseCustomerRepository, CaseCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPurchaseListCustomerRepository, PurchaseListCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPurchaseCustomerRepository, PurchaseCustomerOdataRepository>();
            SimpleIoc.Default.Register<IRecommendedListCustomerRepository, RecommendedListCustomerOdataRepository>();
            SimpleIoc.Default.Register<ICampaignCustomerRepository, CampaignCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPartnerCustomerRepository, PartnerCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPurchasableCouponEmissionCustomerRepository, PurchasableCouponEmissionCustomerOdataRepository>();
            SimpleIoc.Default.Register<IProductCatalogCustomerRepository, ProductCatalogCustomerOdataRepository>();
            SimpleIoc.Default.Register<ICouponCustomerRepository, CouponCustomerOdataRepository>();
            SimpleIoc.Default.Register<IDashboardCustomerRepository, DashboardCustomerOdataRepository>();

            SimpleIoc.Default.Register<ISocialAccountCustomerRepository, SocialAccountCustomerOdataRepository>();
            SimpleIoc.Default.Register<IMasterAccountCustomerRepository, MasterAccountCustomerOdataRepository>();
            SimpleIoc.Default.Register<IManagedProductGroupCustomerRepository, ManagedProductGroupCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPrivateOfficeMessageCustomerRepository, PrivateOfficeMessageCustomerOdataRepository>();
            SimpleIoc.Default.Register<IPersonalCampaignCustomerRepository, PersonalCampaignCustomerOdataRepository>();
            SimpleIoc.Default.Register<IErrorMessageCustomerRepository, ErrorMessageCustomerOdataRepository>();
        }

        void InitOdataContainers() {
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
			
            Simple.OData.Client.V3Adapter.Reference();

            SimpleIoc.Default.Register<IOdataClient, CustomOdataClient>();

            SimpleIoc.Default.Register<IServiceContext, CustomerServiceContext>();
        }

        void LoadFromCache() {
        }

        public void ClearCache() {
        }

        #region Global User Event Handlers

        [Obsolete]
        public static async Task ExecuteIfConnected(Func<Task> actionToExecuteIfConnected) {
            if (IsConnected)
                await actionToExecuteIfConnected();
            else
                ShowNetworkConnectionAlert();
        }

        [Obsolete]
        public static async Task<T> ExecuteIfConnectedException<T>(Func<Task<T>> actionToExecuteIfConnected) {
            return await ExecuteIfConnectedException(actionToExecuteIfConnected, default(T));
        }

        public static async Task<T> ExecuteIfConnectedException<T>(Func<Task<T>> actionToExecuteIfConnected, T defaultValue) {
            if (IsConnected) {
                try {
                    return await actionToExecuteIfConnected();
                } catch (Exception ex) {
                    GlobalExceptionHandler(ex);
                    return defaultValue;
                }
            } else {
                ShowNetworkConnectionAlert();
                return defaultValue;
            }
        }

        private static void ShowNetworkConnectionAlert() {
			DialogService.ShowError(AppResources.ErrorNoInternet);
            GlobalStopTaskHandler();
        }

        public static void GlobalStopTaskHandler() {
            DialogService.HideLoading();
        }

        [Obsolete("Use " + nameof(Jalnerel.Mobile.Services.Cache) + " Method")]
        public static void GlobalExceptionHandler(Exception ex) {
            DialogService.ShowError(VictoriaLKExceptions.GetMessage(ex));
        }
#endregion
    }
}
