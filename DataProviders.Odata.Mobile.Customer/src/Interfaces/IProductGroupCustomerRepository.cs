using Contracts.Customer;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ProductGroupCustomerOdataRepository.
    /// </summary>
    public interface IProductGroupCustomerRepository
    {
    }
}
