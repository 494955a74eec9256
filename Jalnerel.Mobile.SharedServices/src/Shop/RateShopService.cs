/*
 * Sends a shop rating for the current session through the cache service's write path and returns
 * the id that comes back.
 */
using System.Diagnostics.CodeAnalysis;
using Contracts.Customer.Parameters;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Contracts.Customer;
using System;

namespace Jalnerel.Mobile.SharedServices.Shop
{
    public class RateShopService : BaseService, IRateShopService, IServiceOneShare<Rating>
    {
        private readonly IRatingCustomerRepository _ratingCustomerRepository;
        private readonly ICacheService _cacheService;

        public RateShopService(IRatingCustomerRepository ratingCustomerRepository, ISessionStateMonitor sessionState, ICacheService cacheService)
            : base(sessionState)
        {
            _ratingCustomerRepository = ratingCustomerRepository;
            _cacheService = cacheService;
        }

        public Guid? AddOne(Rating rating)
        {
            // The result is unboxed into Guid?: null gives null, and any object of another type
            // throws InvalidCastException.
            Guid? result = (Guid?)_cacheService.PostData<object>(() => _ratingCustomerRepository.Add(sessionState.SessionId, rating), true);
           
            return result;
        }
    }
}
