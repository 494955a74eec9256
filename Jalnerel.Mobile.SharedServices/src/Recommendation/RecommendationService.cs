/*
 * Serves recommended lists and their items for the current session, turning repository contracts
 * into view models. List and item reads go through the cache service under session-based keys,
 * with an empty sequence as the default. Product suggestions for a list come straight from the
 * product repository and are not cached. They are filtered by an org unit that the caller passes,
 * or else one taken from the current account, with a shared constant as the fallback. Each method
 * returns a lazy Select, so models are built only when the caller enumerates.
 */
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Models;
using System.Collections.Generic;
using System.Linq;
using System;
using RecommendedList = Contracts.Customer.RecommendedList;

namespace Jalnerel.Mobile.SharedServices.Recommendation
{
    public class RecommendationService : BaseService, IRecommendationService
    {
        private readonly IProductCustomerRepository _productCustomerRepository;
        private readonly IPurchaseCustomerRepository _purchaseCustomerRepository;
        private readonly IRecommendedListCustomerRepository _recommendedListCustomerRepository;
        private readonly IAccountService _accountService;
        private readonly ICacheService _cacheService;

        public RecommendationService(IProductCustomerRepository productCustomerRepository, IRecommendedListCustomerRepository recommendedListCustomerRepository, IPurchaseCustomerRepository purchaseCustomerRepository, IAccountService accountService, ICacheService cacheService, ISessionStateMonitor sessionState)
            : base(sessionState)
        {
            _recommendedListCustomerRepository = recommendedListCustomerRepository;
            _purchaseCustomerRepository = purchaseCustomerRepository;
            _productCustomerRepository = productCustomerRepository;
            _accountService = accountService;
            _cacheService = cacheService;
        }

        public IEnumerable<RecommendationDetailModel> GetListByUserId(bool refresh = true)
        {
            // The key holds only the session id, so every user in one session shares one cached
            // entry for recommended lists.
            IEnumerable<RecommendedList> recs =
                _cacheService.GetData<IEnumerable<RecommendedList>>(
                    string.Format(
                        "DataGetRecommendedListCFormat{0}",
                        string.Format(



                    "{0}", sessionState.SessionId)),
                    () => _recommendedListCustomerRepository.GetAll(sessionState.SessionId),
                    true, Enumerable.Empty<RecommendedList>(), true);
            return recs.Select(o => new RecommendationDetailModel(o));

        }

        public IEnumerable<ArticleUserDetailModel> GetAllByRecommendedList(Guid id)
        {
            // Here the key adds the list id to the session id, so each list gets its own entry;
            // session S and list L give "DataGetAllByRecommendedListFormatS-L".
            IEnumerable<Contracts.Customer.Purchase> purchases =
                _cacheService.GetData<IEnumerable<Contracts.Customer.Purchase>>(
                    string.Format("DataGetAllByRecommendedListFormat{0}", string.Format("{0}-{1}", sessionState.SessionId, id)),
                    () => _purchaseCustomerRepository.GetAllByRecommendedList(sessionState.SessionId, id), true,
                    Enumerable.Empty<Contracts.Customer.Purchase>(), true);
            // A missing Count or Order becomes 0, so every item gets a number even when the stored
            // purchase has none.
            IEnumerable<ArticleUserDetailModel> result = purchases.Select(o => new ArticleUserDetailModel
            {
                Title = o.ProductName,
                Count = (int)(o.Count.HasValue ? o.Count.Value : 0),
                Id = o.Id,
                Number = o.Order.HasValue ? o.Order.Value : 0,

                Discount = o.Discount,
                ProductId = o.ProductId,
                PurchaseListId = o.PurchaseListId,
                PriceDiscounted = o.PriceDiscounted
            });

            return result;
        }

        public IEnumerable<ArticleUserDetailModel> GetAllRecommendedByList(Guid id, Guid? orgunit)
        {
            // A null orgunit falls back to CommonConstants.OrgUnitId. Id is set to Guid.Empty
            // because these rows are products, not stored purchases; the product's own id goes
            // into ProductId.
            return _productCustomerRepository.GetAllByPurchaseListAndOrgUnit(sessionState.SessionId, id, orgunit.HasValue ? orgunit.Value : CommonConstants.OrgUnitId).Select(o => new ArticleUserDetailModel { Title = o.Name, Id = Guid.Empty, Discount=o.Discount, PriceDiscounted = o.PriceDiscounted, ProductId = o.Id});
        }

        public IEnumerable<ArticleUserDetailModel> GetAllRecommendedByList(Guid id)
        {
            // Takes the org unit from the current contact's PreferredOrgUnitId, and uses
            // CommonConstants.OrgUnitId when no contact is signed in.
            return _productCustomerRepository.GetAllByPurchaseListAndOrgUnit(sessionState.SessionId, id, _accountService.CurrentContact == null ? CommonConstants.OrgUnitId : _accountService.CurrentContact.PreferredOrgUnitId).Select(o => new ArticleUserDetailModel { Title = o.Name, Id = Guid.Empty, Discount = o.Discount, ProductId = o.Id, PriceDiscounted = o.PriceDiscounted, Number = 0 });

        }
    }
}
