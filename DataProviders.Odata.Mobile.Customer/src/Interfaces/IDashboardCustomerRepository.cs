using Contracts.Customer;
using Contracts.Shared;
using Interfaces.Shared.BaseRepositories;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by DashboardCustomerOdataRepository.
    /// </summary>
    public interface IDashboardCustomerRepository : IGetOneRepository<CustomerDashboard, Guid>
    {
    }
}
