/*
 * Service shell that keeps the session monitor through its base and a cache service in a field; it
 * defines no operations.
 */
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Interface;

namespace Jalnerel.Mobile.SharedServices.Interest
{
    public class InterestService : BaseService
    {  
        /// <summary>
        /// Assigned once in the constructor and not read in this class.
        /// </summary>
        private readonly ICacheService _cacheService;
        public InterestService(ISessionStateMonitor sessionState, ICacheService cacheService)
            : base(sessionState)
        {
            _cacheService = cacheService;
        }
    }
}
