using System;
using Contracts.Customer;
using Contracts.Shared;
using Interfaces.Shared.BaseRepositories;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PartnerCustomerOdataRepository.
    /// </summary>
    public interface IPartnerCustomerRepository : IGetOneRepository<Partner, Guid>
    {
    }
}
