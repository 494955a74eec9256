/*
 * Repository for Contact entities keyed by Guid. It only passes the OData client to
 * BaseOdataRepository and adds nothing of its own.
 */
using System;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class ContactSharedOdataRepository: BaseOdataRepository<Contact, Guid>
    {
        public ContactSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
    }
}
