using Contracts.Customer;
using Interfaces.Shared.BaseRepositories;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PurchasableCouponEmissionCustomerOdataRepository.
    /// </summary>
    public interface IPurchasableCouponEmissionCustomerRepository : IGetAllRepository<PurchasableCouponEmission, Guid>
    {
    }
}
