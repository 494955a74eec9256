using Contracts.Customer;
using Interfaces.Shared.BaseRepositories;
using System;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by RecommendedListCustomerOdataRepository.
    /// </summary>
    public interface IRecommendedListCustomerRepository : IGetAllRepository<RecommendedList, Guid>
    {
    }
}
