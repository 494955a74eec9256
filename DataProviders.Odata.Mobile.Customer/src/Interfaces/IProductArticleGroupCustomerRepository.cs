using Contracts.Customer;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ProductArticleGroupCustomerOdataRepository.
    /// </summary>
    public interface IProductArticleGroupCustomerRepository
    {
    }
}
