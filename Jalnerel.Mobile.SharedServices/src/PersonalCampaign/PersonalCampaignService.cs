/*
 * Serves the signed-in customer's personal offers and office messages through the cache service.
 * Each method builds a cache key from the session id and the user or card id. It then gives the
 * cache a loader that calls the matching repository with the same ids, and maps the cached
 * contracts to models. The ids come from the session state held by BaseService, so that state must
 * be filled before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Customer;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;

namespace Jalnerel.Mobile.SharedServices.PersonalCampaign
{
    public class PersonalCampaignService : BaseService, IPersonalCampaignService
	{
		private readonly IPersonalCampaignCustomerRepository _personalCampaignCustomerRepository;
		private readonly IPrivateOfficeMessageCustomerRepository _privateOfficeMessageCustomerRepository;
		private readonly ICacheService _cacheService; 

		public PersonalCampaignService(IPersonalCampaignCustomerRepository personalCampaignCustomerRepository, IPrivateOfficeMessageCustomerRepository privateOfficeMessageCustomerRepository, ICacheService cacheService, ISessionStateMonitor sessionState) 
			: base(sessionState)
		{
			_personalCampaignCustomerRepository = personalCampaignCustomerRepository;
			_privateOfficeMessageCustomerRepository = privateOfficeMessageCustomerRepository;
			_cacheService = cacheService;
		}

		/// <summary>
		/// Personal offers of the signed-in contact, cached under a key that joins the session and user ids.
		/// </summary>
		public IEnumerable<IPersonalCampaignModel> GetAllByContact()
		{
			// The key is a fixed prefix followed by session-user, so session S and user U give the
			// prefix plus S-U, and different sessions or users get separate entries. An empty
			// sequence is passed as the fallback value. Select is lazy, so new model objects are
			// created each time the result is enumerated.
			return _cacheService.GetData<IEnumerable<Contracts.Shared.PersonalCampaign>>(string.Format("DataGetPersonalCampaignGetAllByContact{0}", string.Format("{0}-{1}", sessionState.SessionId, sessionState.UserId)),
				() => _personalCampaignCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId), true, Enumerable.Empty<Contracts.Shared.PersonalCampaign>(), true).Select((o) => new PersonalCampaignModel(o));
		}

		/// <summary>
		/// Personal offers of one card, cached under a key that joins the session and card ids.
		/// </summary>
		public IEnumerable<IPersonalCampaignModel> GetAllByCard(Guid? cardId)
		{
			// A null cardId formats as empty text. The key then ends with the session id and a
			// dash, so all null-card calls in one session share a single entry.
			return _cacheService.GetData<IEnumerable<Contracts.Shared.PersonalCampaign>>(string.Format("DataGetPersonalCampaignGetAllByCard{0}", string.Format("{0}-{1}", sessionState.SessionId, cardId)),
				() => _personalCampaignCustomerRepository.GetAllByCard(sessionState.SessionId, cardId), true, Enumerable.Empty<Contracts.Shared.PersonalCampaign>(), true).Select((o) => new PersonalCampaignModel(o));
		}

		public IEnumerable<IPrivateOfficeMessageModel> GetAllMessageByContact()
		{
			// Uses the message repository and its own key prefix, so messages are cached apart
			// from offers for the same session and user.
			return _cacheService.GetData<IEnumerable<PrivateOfficeMessage>>(string.Format("DataGetPersonalCampaignGetAllMessageByContact{0}", string.Format("{0}-{1}", sessionState.SessionId, sessionState.UserId)),
				() => _privateOfficeMessageCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId), true, Enumerable.Empty<PrivateOfficeMessage>(), true).Select((o) => new PrivateOfficeMessageModel(o));
		}
	}
}
