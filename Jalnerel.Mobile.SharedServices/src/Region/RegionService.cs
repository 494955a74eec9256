/*
 * Supplies city and area region lists by asking the cache service for a keyed entry and handing it
 * a loader that queries the region repository for the current session and wraps each record in a
 * Region model. Both methods follow the same path and differ only in cache key and type code, and
 * each reads the session id inside its loader rather than when the method is called.
 */
using System.Collections.Generic;
using System.Linq;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Enums;
using Jalnerel.Data.Models;

namespace Jalnerel.Mobile.SharedServices.Region
{
    public class RegionService : BaseService, IRegionService
    {
        /// <summary>
        /// Used only inside the loader delegates passed to the cache, never called directly.
        /// </summary>
        private readonly IRegionCustomerRepository _regionRepository;
        private readonly ICacheService _cacheService;

        /// <summary>
        /// sessionState goes to the base class, whose SessionId both loaders read.
        /// </summary>
        public RegionService(IRegionCustomerRepository regionRepository, ISessionStateMonitor sessionState, ICacheService cacheService)
            : base(sessionState)
        {
            _regionRepository = regionRepository;
            _cacheService = cacheService;
        }

        /// <summary>
        /// Cities are region type 1; if loading fails the single CommonConstants.DefaultRegion is
        /// returned.
        /// </summary>
        public IEnumerable<Jalnerel.Data.Models.Region> GetCities()
        {
            IEnumerable<Jalnerel.Data.Models.Region> result = _cacheService.GetData<IEnumerable<Jalnerel.Data.Models.Region>>(
            
                   "DataGetRegions",
                    () => _regionRepository.GetAllByType(sessionState.SessionId, (int)TypeCodes.City).Select(p => new Jalnerel.Data.Models.Region(p)),
                    true, new[] { CommonConstants.DefaultRegion }, true);

            return result;

        }

        /// <summary>
        /// Areas are type 2 and use their own "DataGetAreas" key, separate from the
        /// "DataGetRegions" key used by GetCities.
        /// </summary>
        public IEnumerable<Jalnerel.Data.Models.Region> GetAreas()
        {
            IEnumerable<Jalnerel.Data.Models.Region> result = _cacheService.GetData<IEnumerable<Jalnerel.Data.Models.Region>>(
            
                   "DataGetAreas",
                    () => _regionRepository.GetAllByType(sessionState.SessionId, (int)TypeCodes.Area).Select(p => new Jalnerel.Data.Models.Region(p)),
                    true, new[] { CommonConstants.DefaultRegion }, true);

            return result;

        }
    }
}
