/*
 * Defines the string names under which cached values are stored. A constant with no placeholder
 * names one entry. A constant whose text ends in "{0}" is a pattern: string.Format fills it with
 * an id, so each region, shop, user or list gets its own entry. Because an entry is addressed only
 * by its text, two constants with the same text would share one entry.
 */
namespace Jalnerel.Mobile.SharedServices.Cache
{
    /// <summary>
    /// Every member is a const string, so callers have its value copied in at build time; after
    /// changing a value, rebuild every project that uses it.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Фильр магазинов работающих 24 часа
        /// </summary>
        public const string FilterWork24 = "FilterWork24";

        /// <summary>
        /// Текущий регион
        /// </summary>
        public const string CurrentRegion = "CurrentRegion";

        /// <summary>
        /// Текущий пользователь
        /// </summary>
        public const string CurrentContact = "CurrentContact";

        /// <summary>
        /// Текущая сессия
        /// </summary>
        public const string Session = "Session";

        /// <summary>
        /// Текущий магазин
        /// </summary>
        public const string CurrentShop = "CurrentShop";

        /// <summary>
        /// From here to Children the keys have no placeholder, so each one addresses a single entry
        /// that is shared by every caller using it.
        /// </summary>
        public const string CustomerDashboard = "CustomerDashboard";
        public const string CardNumber = "CardNumber";
        public const string CodeWord = "CodeWord";
        public const string TotalDiscountSum = "TotalDiscountSum";
        public const string TotalDiscountPercent = "TotalDiscountPercent";
        public const string FavoriteShop = "FavoriteShop";
        public const string ActiveCard = "ActiveCard";
        public const string BlockedCard = "BlockedCard";
        public const string Children = "Children";

        /// <summary>
        /// Универсальный список услуг
        /// </summary>
        public const string FacillitiList = "FacillitiList";

        /// <summary>
        /// Its text differs from FilterWork24, so the two flags do not share an entry.
        /// </summary>
        public const string FacilityWork24 = "FacilityWork24";

        /// <summary>
        /// Имя файла изображения или Url для картинки, загруженной из соцсети
        /// </summary>
        public const string UserImage = "UserImage";

        /// <summary>
        /// Список привязанных аккаунтов соцсети
        /// </summary>
        public const string BindedSocialAccountList = "BindedSocialAccountList";

        /// <summary>
        /// Its text differs from CurrentRegion, so the selected region and the current region are
        /// stored apart.
        /// </summary>
        public const string SelectedRegion = "SelectedRegion";

        /// <summary>
        /// No placeholder, so all regions are held under this one key.
        /// </summary>
        public const string DataGetRegions = "DataGetRegions";

        /// <summary>
        /// Формат кэширования магазинов по региону.
        /// </summary>
        public const string ShopsServiceGetAllFormat = "ShopsServiceGetAllRegionId{0}";

        /// <summary>
        /// Формат кэширования магазинов по Идентификатору.
        /// </summary>
        public const string ShopsServiceGetOneFormat = "ShopsServiceGetOneFormat{0}";

        /// <summary>
        /// Формат кэширования новостей
        /// </summary>
        public const string DataGetNewsListFormat = "DataGetNewsFormat{0}";

        /// <summary>
        /// string.Format(DataGetNewsListByRegionFormat, regionId) gives "DataGetNewsByRegionFormat"
        /// followed by the id's text. That prefix differs from the plain news prefix
        /// "DataGetNewsFormat" and the per-user one, so the three news lists never overlap.
        /// </summary>
        public const string DataGetNewsListByRegionFormat = "DataGetNewsByRegionFormat{0}";

        public const string DataGetNewsByUserIdListFormat = "DataGetNewsByUserFormat{0}";

        public const string DataProductServiceGetAllByRegionFormat = "DataProductServiceGetAllByRegionFormat{0}";

        /// <summary>
        /// The value has only one placeholder, so the subcatalog, catalog and org unit must be
        /// joined into a single argument first; string.Format ignores any further arguments.
        /// </summary>
        public const string DataProductServiceGetAllBySubcatalogAndCatalogAndOrgUnitFormat =
            "DataProductServiceGetAllBySubcatalogAndCatalogAndOrgUnitFormat{0}";

        public const string DataGetInterestServiceGetListByUserIdFormat = "DataGetInterestServiceGetListByUserIdFormat{0}";

        public const string DataGetInterestServiceGetAllFormat = "DataGetInterestServiceGetAllFormat{0}";

        public const string DataProductServiceGetAllByArticleFormat = "DataProductServiceGetAllByArticleFormat{0}";

        public const string DataGetFacilityListByShopIdFormat = "DataGetFacilityListByShopIdFormat{0}";

        /// <summary>
        /// This prefix and the next are different strings, so a purchase list and the items of that
        /// list get separate entries for the same id.
        /// </summary>
        public const string DataGetPurchaseListFormat = "DataGetPurchaseListFormat{0}";
        public const string DataGetAllByPurchaseListFormat = "DataGetAllByPurchaseListFormat{0}";

        /// <summary>
        /// The name has no Format suffix, but the value ends in "{0}", so it must still be
        /// formatted before use.
        /// </summary>
        public const string DataGetPurchaseServiceGetAllByContactFavorite = "DataGetPurchaseServiceGetAllByContactFavorite{0}";
        
        public const string DataGetRecommendedListCFormat = "DataGetRecommendedListCFormat{0}";

        /// <summary>
        /// This prefix and the one at DataGetChequeServiceGetChequeListByUserIdFormat are different
        /// strings, so the two per-user cheque lists are cached apart.
        /// </summary>
        public const string DataGetChequeListByUserIdFormat = "DataGetChequeListByUserIdFormat{0}";

        public const string DataGetChequeByChequeIdFormat = "DataGetChequeByChequeIdFormat{0}";

        public const string DataGetAllByChequeFormat = "DataGetAllByChequeFormat{0}";

        public const string DataGetChequeItemListByChequeIdFormat = "DataGetChequeItemListByChequeIdFormat{0}";

        public const string DataGetAllByRecommendedListFormat = "DataGetAllByRecommendedListFormat{0}";

        public const string DataGetChequeServiceGetChequeListByUserIdFormat = "DataGetChequeServiceGetChequeListByUserIdFormat{0}";

        public const string DataGetCouponGetListFormat = "DataGetCouponGetListFormat{0}";

        public const string DataGetArticleServiceGetAllByKeywordAndOrgUnitFormat = "DataGetArticleServiceGetAllByKeywordAndOrgUnitFormat{0}";

        public const string DataGetEndRegisterGetOneByLocationFormat = "DataGetEndRegisterGetOneByLocationFormat{0}";

        public const string DataGetEndRegisterGetOneFormat = "DataGetEndRegisterGetOneFormat{0}";

        public const string DataGetBindShopGetOneFormat = "DataGetBindShopGetOneFormat{0}";

        public const string DataGetGetFavoriteByIdGetOneFormat = "DataGetGetFavoriteByIdGetOneFormat{0}";

        public const string DataGetCardNumberChangeFormat = "DataGetCardNumberChangeFormat{0}";

        public const string DataGetRefreshDashboardGetOneFormat = "DataGetRefreshDashboardGetOneFormat{0}";

        public const string DataGetUpdateContactGetOneFormat = "DataGetUpdateContactGetOneFormat{0}";

        public const string DataGetPersonalCampaignGetAllByContactFormat = "DataGetPersonalCampaignGetAllByContactFormat{0}";

        public const string DataGetPersonalCampaignGetAllByCardFormat = "DataGetPersonalCampaignGetAllByCardFormat{0}";
        /// <summary>
        /// The name has no Format suffix, but the value ends in "{0}".
        /// </summary>
        public const string DataGetPersonalCampaignGetAllMessageByContact = "DataGetPersonalCampaignGetAllMessageByContact{0}";

        /// <summary>
        /// The value ends in "{0}", so it needs an argument even though the name suggests a single
        /// list.
        /// </summary>
        public const string DataGetFacilityGetAll = "DataGetFacilityGetAll{0}";

        /// <summary>
        /// Differs in text from DataGetRecipesGroupFormat, which adds "Format" before the
        /// placeholder, so the two keys produce different entries for the same argument.
        /// </summary>
        public const string DataGetRecipesGroup = "DataGetRecipesGroup{0}";
        /// <summary>
        /// Although the declaration spans two lines, it is one constant with a single placeholder.
        /// </summary>
        public const string DataGetAllByContactProductArticleCustomerRepositoryFormat =
            "DataGetAllByContactProductArticleCustomerRepositoryFormat{0}";

        /// <summary>
        /// The name is used as it stands. It is one constant with a single placeholder, and its
        /// prefix differs from the ByContact key above it.
        /// </summary>
        public const string DataGetAllByByGroupProductArticleCustomerRepositoryFormat =
            "DataGetAllByByGroupProductArticleCustomerRepositoryFormat{0}";
        public const string DataGetGetAllFavoriteRecipeByContactFormat = "DataGetGetAllFavoriteRecipeByContactFormat{0}";
        public const string DataGetRecipesGroupFormat = "DataGetRecipesGroupFormat{0}";

        /// <summary>
        /// Ключ временного кеширования текущего списка покупок
        /// </summary>
        public const string PurchareListCache = "PurchareListCache";

        /// <summary>
        /// Ключ временного кеширования списка товаров текущего списка покупок
        /// </summary>
        public const string PurchareProductListCache = "PurchareProductListCache";

        /// <summary>
        /// Список ошибок на сервере
        /// </summary>
        public const string ErrorListCache = "ErrorListCache";

        public const string ShopsPhoneNumber = "0800123456";

        /// <summary>
        /// No placeholder, so only one session location is held at a time.
        /// </summary>
        public const string SessionLocation = "SessionLocation";
    }
}
