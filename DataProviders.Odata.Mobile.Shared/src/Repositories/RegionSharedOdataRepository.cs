/*
 * Region repository keyed by Guid. It meets IRegionSharedRepository entirely through
 * BaseOdataRepository and only forwards the OData client to the base constructor.
 */
using System;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class RegionSharedOdataRepository : BaseOdataRepository<Region, Guid>, IRegionSharedRepository
    {
        public RegionSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
    }
}
