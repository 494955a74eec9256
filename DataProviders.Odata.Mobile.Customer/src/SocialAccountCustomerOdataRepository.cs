/*
 * Reads SocialAccount entities, keyed by Guid, through the base OData repository and adds a query
 * listing the accounts of a contact.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class SocialAccountCustomerOdataRepository : BaseOdataRepository<SocialAccount, Guid>, ISocialAccountCustomerRepository
    {
		public SocialAccountCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<SocialAccount> GetAllByContact(Guid? sessionId , Guid? contactId)
		{
			// Both ids are sent as strings, empty when null, under the operation name
			// "GetAllByContact".
			return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
			}
    }
}
