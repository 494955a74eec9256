/*
 * Service shell holding the session monitor through its base and a cache service in a field, with
 * no operations of its own.
 */
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;

namespace Jalnerel.Mobile.SharedServices.Facilities
{
    public class FacilityService : BaseService, IFacilityService
    {
        private readonly ICacheService _cacheService;

        public FacilityService(ISessionStateMonitor sessionState, ICacheService cacheService) : base(sessionState)
        {
            _cacheService = cacheService;
        }
    }
}
