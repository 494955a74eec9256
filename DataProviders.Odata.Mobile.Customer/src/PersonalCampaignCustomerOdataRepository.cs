/*
 * Reads PersonalCampaign entities, keyed by Guid, over the OData client and offers two filtered
 * queries, one by contact and one by card. Both send the session id along with the filter id.
 */
using System;
using System.Collections.Generic;
using Contracts.Shared;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class PersonalCampaignCustomerOdataRepository : BaseOdataRepository<PersonalCampaign, Guid>, IPersonalCampaignCustomerRepository
    {
		public PersonalCampaignCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<PersonalCampaign> GetAllByContact(Guid? sessionId , Guid? contactId)
		{
			// Calls the base GetEntitySet with the operation "GetAllByContact"; a null contactId
			// is sent as an empty string.
			return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
			}

		public IEnumerable<PersonalCampaign> GetAllByCard(Guid? sessionId , Guid? cardId)
		{
			// Same pattern as the contact query, but the key is cardId and the operation is
			// "GetAllByCard".
			return GetEntitySet(new { sessionId = sessionId.ToString(), cardId = cardId.ToString()}, "GetAllByCard");
			}
    }
}
