/*
 * Reads cheques, cheque items and bonuses for the current session through a cache, and posts
 * cheque ratings. Every read builds a cache key from a prefix specific to the method, the session
 * id and the call's own arguments. It then hands that key, a repository call and an empty or blank
 * fallback to the cache service. Repository results are wrapped into view models lazily with
 * Select, so conversion happens when the caller enumerates. Session and user ids come from the
 * inherited session monitor at call time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Customer;
using Contracts.Shared;
using Contracts.Shared.Models;
using Contracts.Shared.Results;
using Interfaces.Customer;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Interface;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Cheque
{
    public class ChequeService : BaseService, IChequeService
    {
        private readonly IChequeCustomerRepository _chequeCustomerRepository;
        private readonly IChequeItemCustomerRepository _chequeItemCustomerRepository;
        private readonly IRatingCustomerRepository _ratingCustomerRepository;
        private readonly IBonusCustomerRepository _bonusCustomerRepository;
        private readonly ICacheService _cacheService;

        public ChequeService(
            IChequeCustomerRepository chequeCustomerRepository,
            IChequeItemCustomerRepository chequeItemCustomerRepository,
            IRatingCustomerRepository ratingCustomerRepository,
            IBonusCustomerRepository bonusCustomerRepository, 
            ICacheService cacheService,
            ISessionStateMonitor sessionState)
            : base(sessionState)
        {
            _chequeCustomerRepository = chequeCustomerRepository;
            _chequeItemCustomerRepository = chequeItemCustomerRepository;
            _ratingCustomerRepository = ratingCustomerRepository;
            _cacheService = cacheService;
            _bonusCustomerRepository = bonusCustomerRepository;
        }

        /// <summary>
        /// take and skip go to the repository as paging values and are also part of the key, so
        /// each page is cached separately; e.g. take 10, skip 20 gives the key suffix
        /// "&lt;session&gt;-&lt;user&gt;-10-20".
        /// </summary>
        public IEnumerable<BonusModel> GetAllBonusByContact(int take = 0, int skip = 0)
        {
            var cacheKey = String.Format("GetAllBonusByContact{0}", $"{sessionState.SessionId}-{sessionState.UserId}-{take}-{skip}");
            var bonuses = _cacheService.GetData(cacheKey, () => _bonusCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId, take, skip), Enumerable.Empty<Bonus>());
            return bonuses.Select(p => {
                var m = new BonusModel(p);
                return m;});
        }


        /// <summary>
        /// The fallback is a new blank Cheque rather than null, so ChequeModel still gets an object
        /// to wrap when the fallback is used.
        /// </summary>
        public ChequeModel GetOne(Guid chequeId)
        {
            var cacheKey = String.Format("GetOneCheque{0}", $"{sessionState.SessionId}-{chequeId}");
            var result = _cacheService.GetData(cacheKey, () => _chequeCustomerRepository.GetOne(sessionState.SessionId, chequeId), new Contracts.Shared.Cheque());
            return new ChequeModel(result);
        }

        public IEnumerable<BonusModel> GetAllBonusByCheque(Guid chequeId)
        {
            var cacheKey = String.Format("GetAllBonusByCheque{0}", $"{sessionState.SessionId}-{chequeId}");
            var bonuses = _cacheService.GetData(cacheKey, () => _bonusCustomerRepository.GetAllByCheque(sessionState.SessionId, chequeId), Enumerable.Empty<Bonus>());
            return bonuses.Select(p => new BonusModel(p));
        }

        /// <summary>
        /// Returns an empty sequence without touching the cache when no user is signed in.
        /// Otherwise it makes the same lookup as GetChequeListByUserId2, which differs only in its
        /// key prefix and in requiring take and skip, so the two keep separate cache entries.
        /// </summary>
        public IEnumerable<ChequeModel> GetChequeListByUserId(int take = 0, int skip = 0)
        {
            var emptyResult = Enumerable.Empty<ChequeModel>(); 
            if (sessionState.UserId == null) return emptyResult;
            var cacheKey = String.Format("DataGetChequeServiceGetChequeListByUserIdFormat{0}", $"{sessionState.SessionId}-{sessionState.UserId}-{take}-{skip}");
            var cheques = _cacheService.GetData(cacheKey, () => _chequeCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId, take, skip), Enumerable.Empty<Contracts.Shared.Cheque>());
            return cheques.Select(p => new ChequeModel(p)); 
        }

        public IEnumerable<ChequeModel> GetChequeListByUserId2(int take, int skip)
        {
            var emptyResult = Enumerable.Empty<ChequeModel>();
            if (sessionState.UserId == null) return emptyResult;
            var cacheKey = String.Format("DataGetChequeListByUserIdFormat{0}", $"{sessionState.SessionId}-{sessionState.UserId}-{take}-{skip}");
            var cheques = _cacheService.GetData(cacheKey, () => _chequeCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId, take, skip), Enumerable.Empty<Contracts.Shared.Cheque>());
            return cheques.Select(p => new ChequeModel(p));
        }

        /// <summary>
        /// Keyed by card rather than user, so one card's cheques are cached per session and per
        /// page.
        /// </summary>
        public IEnumerable<ChequeModel> GetChequeListByCard(Guid cardId, int take, int skip)
        {
            var cacheKey = String.Format("DataGetChequeListByCardFormat{0}", $"{sessionState.SessionId}-{cardId}-{take}-{skip}");
            var cheques = _cacheService.GetData(cacheKey, () => _chequeCustomerRepository.GetAllByCard(sessionState.SessionId, cardId, take, skip), Enumerable.Empty<Contracts.Shared.Cheque>());
            return cheques.Select(p => new ChequeModel(p));
        }

        /// <summary>
        /// Same repository call as GetOne under a different key prefix, so the two methods do not
        /// share cached cheques.
        /// </summary>
        public ChequeModel GetChequeByChequeId(Guid chequeId)
        {
            var cacheKey = String.Format("DataGetChequeByChequeIdFormat{0}", $"{sessionState.SessionId}-{chequeId}");
            var result = _cacheService.GetData(cacheKey, () => _chequeCustomerRepository.GetOne(sessionState.SessionId, chequeId), new Contracts.Shared.Cheque());
            return new ChequeModel(result);
        }

        /// <summary>
        /// Items are sorted by product name, then numbered from 1 in that order. index is captured
        /// by the lambda and incremented as each item is projected; e.g. Milk, Bread, Apple become
        /// Apple 1, Bread 2, Milk 3.
        /// </summary>
        public IEnumerable<ChequeItemModel> GetChequeItemListByChequeId(Guid chequeId)
        {
            int index = 1;
            var cacheKey = String.Format("DataGetChequeItemListByChequeIdFormat{0}", $"{sessionState.SessionId}-{chequeId}");
            var chequeitems = _cacheService.GetData(cacheKey, () => _chequeItemCustomerRepository.GetAllByCheque(sessionState.SessionId, chequeId, false),
                Enumerable.Empty<ChequeItem>()).OrderBy(ci => ci.ProductName);

            var result = chequeitems.Select(ci =>
            {
                var chequeItemModel = new ChequeItemModel(ci);
                chequeItemModel.Number = index++;
                return chequeItemModel;
            });

            return result;
        }

        /// <summary>
        /// Builds a rating on a fixed 1 to 5 scale with an empty Id and no case or comment, and
        /// returns the id that PostData yields, cast to Guid?. Session and user ids are cast to
        /// Guid, so both must be set; a null one makes the cast throw.
        /// </summary>
        public Guid? RateCheque(Guid chequeId, int score, Guid shopId)
        {
            var result = (Guid?)_cacheService.PostData<object>(() => _ratingCustomerRepository.Add((Guid)sessionState.SessionId, new Contracts.Customer.Rating() 
            { 
                Id = Guid.Empty,
                CaseId = null, 
                ChequeId = chequeId, 
                Comment = null, 
                ContactId = (Guid)sessionState.UserId,
                LowerBound = 1, 
                OrgUnitId = shopId, 
                Score = score, 
                UpperBound = 5 
            }));

            return result; 
        }
    }
}
