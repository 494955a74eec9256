using Contracts.Customer;
using Interfaces.Shared.BaseRepositories;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by RatingCustomerOdataRepository.
    /// </summary>
    public interface IRatingCustomerRepository : IAddRepository<Rating, Guid>
    {
    }
}
