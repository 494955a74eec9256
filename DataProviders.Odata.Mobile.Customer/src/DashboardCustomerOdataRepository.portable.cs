/*
 * Customer dashboard repository with no members of its own. The constructor passes the OData
 * client to BaseOdataRepository<CustomerDashboard, Guid>, and that base is what satisfies
 * IGetOneRepository, so any single-dashboard fetch runs there. It is marked with the DataProvider
 * attribute for the customer type.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;

    using Common.Mobile;

    using Contracts.Customer;
    using Contracts.Shared;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared.BaseRepositories;

    /// <summary>
    /// The dashboard customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class DashboardCustomerOdataRepository : BaseOdataRepository<CustomerDashboard, Guid>, IDashboardCustomerRepository, IGetOneRepository<CustomerDashboard, Guid>
    {
        #region Constructors and Destructors

        public DashboardCustomerOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }
        #endregion
    }
}
