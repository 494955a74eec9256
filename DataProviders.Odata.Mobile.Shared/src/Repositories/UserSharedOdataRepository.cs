/*
 * User repository keyed by Guid. It meets IUserSharedRepository wholly through inherited
 * BaseOdataRepository members, given the OData client.
 */
using System;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class UserSharedOdataRepository:BaseOdataRepository<User, Guid>, IUserSharedRepository
    {
        public UserSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
    }
}
