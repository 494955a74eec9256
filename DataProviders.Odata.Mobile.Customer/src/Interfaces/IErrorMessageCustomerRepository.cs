using System;
using Contracts.Shared;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ErrorMessageCustomerOdataRepository.
    /// </summary>
    public interface IErrorMessageCustomerRepository : IErrorMessageSharedRepository, IGetAllRepository<ErrorMessage, Guid>
    {
    }
}
