using Contracts.Customer;
using Interfaces.Shared.BaseRepositories;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PartnerDataCustomerOdataRepository.
    /// </summary>
    public interface IPartnerDataCustomerRepository : IGetOneRepository<PartnerData, Guid>
    {
    }
}
