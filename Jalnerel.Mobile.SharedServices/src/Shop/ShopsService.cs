/*
 * Serves shop data for the app. Region lists and single shops come from the org unit repository
 * through the cache service and are mapped to ShopDetail. The 24-hour filter flag and the chosen
 * region live in the cache service under fixed keys. Binding a shop goes through the contact
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.SharedServices.Region;
using Jalnerel.Mobile.SharedServices.Shop;
using Jalnerel.Mobile.SharedServices.Account;
using Contracts.Shared.Parameters;

namespace Jalnerel.Mobile.SharedServices.Shop
{
  public class ShopsService : BaseService, IShopsService
  {
    private readonly IOrgUnitCustomerRepository _orgUnitCustomerRepository;
    private readonly IContactCustomerRepository _contactCustomerRepository;
    private readonly ICacheService _cacheService;
    private readonly IRegionService _regionService;

    public ShopsService(IOrgUnitCustomerRepository orgUnitCustomerRepository,
     IContactCustomerRepository contactCustomerRepository,
      ICacheService cacheService,
      IRegionService regionService,
      ISessionStateMonitor sessionState)
      : base(sessionState)
    {
      _orgUnitCustomerRepository = orgUnitCustomerRepository;
      _contactCustomerRepository = contactCustomerRepository;
      _cacheService = cacheService;
      _regionService = regionService;
    }

    /// <summary>
    /// Stored in the cache service under a fixed key rather than in a field, so every instance
    /// sharing that cache sees the same value.
    /// </summary>
    public bool FilterWork24
    {
      get
      {
        return _cacheService.Get<bool>("FilterWork24");
      }
      set { _cacheService.Put("FilterWork24", value); }
    }

    /// <summary>
    /// Kept the same way as FilterWork24, under its own key.
    /// </summary>
    public Guid SelectedRegion
    {
      get
      {
        return _cacheService.Get<Guid>("SelectedRegion");
      }
      set { _cacheService.Put("SelectedRegion", value); }
    }

    /// <summary>
    /// Caches the mapped shop under a key holding the shop id, and passes null where the list
    /// methods pass an empty sequence.
    /// </summary>
    public ShopDetail GetOne(Guid shopId, bool refresh = true)
    {
      return _cacheService.GetData(
        String.Format("ShopsServiceGetOneFormat{0}", shopId),
        () =>
          Mapper.OrgUnitToShopDetail(
            _orgUnitCustomerRepository.GetOne(sessionState.SessionId, shopId)), refresh, null, true);
    }

    [Obsolete("Use GetOne")]
    public ShopDetail GetItemById(Guid id, bool refresh = true)
    {
      return GetOne(id, refresh);
    }

    /// <summary>
    /// Posts the binding with the org unit id, the user id as Id and the session id, then unboxes
    /// the result. Anything other than a boxed Guid throws InvalidCastException, and null throws
    /// NullReferenceException.
    /// </summary>
    public Guid BindOrgUint(Guid id)
    {
      return (Guid)_cacheService.PostData<object>(() => _contactCustomerRepository.BindOrgUnit(
              new BindOrgUnitInputParameter
              {
                OrgUnitId = id,
                Id = sessionState.UserId,
                SessionId = sessionState.SessionId
              }), true);
    }

    /// <summary>
    /// With filter false the whole region list comes back; with filter true, FilterWork24 decides
    /// whether only round-the-clock shops remain.
    /// </summary>
    public IEnumerable<ShopDetail> GetAll(Guid regionId, bool filter = false, bool refresh = true)
    {
      if (!filter)
      {
        return GetAllByRegionId(regionId, refresh);
      }

      return FilterByRegionAndFacilities(regionId, refresh);
    }

    private IEnumerable<ShopDetail> GetAllByRegionId(Guid regionId, bool refresh)
    {
      IEnumerable<Contracts.Shared.OrgUnit> shops = _cacheService.GetData(
        String.Format("ShopsServiceGetAllRegionId{0}", regionId),
        () => _orgUnitCustomerRepository.GetAllByRegion(sessionState.SessionId, regionId),
        refresh, Enumerable.Empty<Contracts.Shared.OrgUnit>(), true);

      return shops.Select(Mapper.OrgUnitToShopDetail);
    }

    /// <summary>
    /// Uses the same cache key as GetAllByRegionId, so filtered and unfiltered calls share one
    /// cached list, and filtering never changes what is cached.
    /// </summary>
    private IEnumerable<ShopDetail> FilterByRegionAndFacilities(Guid regionId, bool refresh)
    {
      IEnumerable<Contracts.Shared.OrgUnit> shops = _cacheService.GetData(
        String.Format("ShopsServiceGetAllRegionId{0}", regionId),
        () => _orgUnitCustomerRepository.GetAllByRegion(sessionState.SessionId, regionId),
        refresh, Enumerable.Empty<Contracts.Shared.OrgUnit>(), true);

     

      // FilterWork24 is read once per call. The match is exact on the description text, which
      // Mapper also shows as Work: "00-24" and "24" pass, while "00:00-24:00" or " 24" are
      // dropped.
      if (FilterWork24)
      {
        return shops.Where(p => p.Description == "00-24" || p.Description == "24").Select(Mapper.OrgUnitToShopDetail);
      }

      return shops.Select(Mapper.OrgUnitToShopDetail);
    }

    /// <summary>
    /// Calls GetAll with filter off and refresh on, and skips shops with a null or empty
    /// AddressString (the shop name, per Mapper). It keeps the first shop of each name so
    /// ToDictionary gets no duplicate keys. Two shops with the same name yield one entry holding
    /// the Id of whichever one GetAll returned first.
    /// </summary>
    public Dictionary<string, Guid> GetAllDictionaryByReg(Guid RegId)
    {
      var grouped = (from s in GetAll(RegId)
                     where !String.IsNullOrEmpty(s.AddressString)
                     group s by s.AddressString into g
                     select g.First()).ToDictionary(k => k.AddressString, v => v.Id);

      return grouped;
    }
  }
}
