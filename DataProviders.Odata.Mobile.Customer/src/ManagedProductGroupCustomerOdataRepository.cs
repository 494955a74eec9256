/*
 * Reads ManagedProductGroup entities, keyed by Guid, over the injected OData client and adds a
 * single query that filters them by card.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class ManagedProductGroupCustomerOdataRepository : BaseOdataRepository<ManagedProductGroup, Guid>, IManagedProductGroupCustomerRepository
    {
		public ManagedProductGroupCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<ManagedProductGroup> GetAllByCard(Guid? sessionId , Guid? cardId)
		{
			// The session and card ids are turned into strings in an anonymous object; a null
			// Guid? gives an empty string, so the call still goes out.
			return GetEntitySet(new { sessionId = sessionId.ToString(), cardId = cardId.ToString()}, "GetAllByCard");
			}
    }
}
