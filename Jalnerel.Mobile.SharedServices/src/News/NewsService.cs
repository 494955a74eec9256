/*
 * Returns a partner's campaigns as news items. GetList resolves the partner id and asks the cache
 * service for the campaign list under a key built from the user and the partner. It passes, as the
 * loader, a campaign repository call made with the session id, then wraps each campaign in a
 * NewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.SharedServices.News;
using Jalnerel.Mobile.SharedServices.Account;

namespace Jalnerel.Mobile.SharedServices.News
{
  public class NewsService : BaseService, INewsService
  {
    readonly ICampaignCustomerRepository _campaignCustomerRepository;
    readonly IPartnerCustomerRepository _partnerCustomerRepository;
    readonly ICacheService _cacheService;

    /// <summary>
    /// Static and writable, so one assignment changes the default partner for every NewsService
    /// instance.
    /// </summary>
    public static Guid PartnerId = CommonConstants.DefaultPartnerId;

    public NewsService(ISessionStateMonitor sessionState,
      ICampaignCustomerRepository campaignCustomerRepository,
      IPartnerCustomerRepository partnerCustomerRepository,
      ICacheService cacheService) : base(sessionState)
    {
      _cacheService = cacheService;
      _campaignCustomerRepository = campaignCustomerRepository;
      _partnerCustomerRepository = partnerCustomerRepository;
    }

    /// <summary>
    /// A null partner id falls back to PartnerId before the key is built, so an omitted id and an
    /// explicit default id share one cache entry.
    /// </summary>
    public IEnumerable<NewModel> GetList(Guid? _partnerId, bool refresh = true)
    {
      if (!_partnerId.HasValue)
        _partnerId = PartnerId;

      // The cache key holds the user id and the partner id, so lists for different partners
      // use separate cache entries.
      IEnumerable<Contracts.Shared.Campaign> campgains = _cacheService.GetData(
        String.Format("DataGetNewsFormat{0}_{1}", sessionState.UserId, _partnerId.Value),
        () => _campaignCustomerRepository.GetAllByPartner(sessionState.SessionId, _partnerId.Value, true),
        refresh, Enumerable.Empty<Contracts.Shared.Campaign>(), false);


      // Select is lazy, so NewModel objects are built on each enumeration. A campaign missing a
      // date throws when the result is enumerated, not here.
      return campgains.Select(p => new NewModel(p));
    }
  }
}
