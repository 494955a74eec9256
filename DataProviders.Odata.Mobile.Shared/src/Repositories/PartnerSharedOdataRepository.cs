/*
 * Repository for Partner entities keyed by Guid. It only hands the OData client to
 * BaseOdataRepository and adds no members.
 */
using System;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class PartnerSharedOdataRepository: BaseOdataRepository<Partner, Guid>
    {
        public PartnerSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
    }
}
