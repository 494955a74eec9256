/*
 * Holds the session's current location in the cache under one fixed key that both methods share.
 */
using Interfaces.Customer;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Data.Utilities.Extensions;
using Jalnerel.Mobile.SharedServices.Cache;

namespace Jalnerel.Mobile.SharedServices.Geo
{
    public class GeoService : IGeoService
    {
        private ICacheService _cacheService;
        public GeoService(ICacheService cacheService)
        {
            _cacheService = cacheService;
        }

        public Location GetLocation()
        {
            var location = _cacheService.Get<Location>("SessionLocation");
            return location;
        }

        public void SetLocation(Location newLocation)
        {
            // Stores a copy, so later edits to the caller's object don't change the cached
            // location; a null argument throws here.
            var clone = newLocation.Clone();
            _cacheService.Put("SessionLocation", clone);
        }
    }
}
