/*
 * Reads Interest entities, keyed by Guid, through the OData client handed to the base repository,
 * and adds one lookup by contact.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class InterestCustomerOdataRepository : BaseOdataRepository<Interest, Guid>, IInterestCustomerRepository
    {
		public InterestCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<Interest> GetAllByContact(Guid? sessionId , Guid? contactId)
		{
			// Both ids go out as strings under the operation name "GetAllByContact"; a null Guid?
			// becomes an empty string rather than throwing.
			return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
			}
    }
}
