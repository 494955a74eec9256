/*
 * Reads PrivateOfficeMessage entities, keyed by Guid, through the base OData repository and adds
 * one query listing the messages for a contact.
 */
using System;
using System.Collections.Generic;
using Contracts.Customer;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;



namespace DataProviders.Odata.Mobile.Customer
{
    public class PrivateOfficeMessageCustomerOdataRepository : BaseOdataRepository<PrivateOfficeMessage, Guid>, IPrivateOfficeMessageCustomerRepository
    {
		public PrivateOfficeMessageCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}

		public IEnumerable<PrivateOfficeMessage> GetAllByContact(Guid? sessionId , Guid? contactId)
		{
			// The session and contact ids are passed as strings, empty for null, with the
			// operation name "GetAllByContact".
			return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
			}
    }
}
