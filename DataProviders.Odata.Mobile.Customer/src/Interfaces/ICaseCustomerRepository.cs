/*
 * Lets a caller create a case, read one by key and list a contact's cases; Add and GetOne come
 * from the generic base repositories.
 */
using Contracts.Customer;
using Contracts.Shared;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by CaseCustomerOdataRepository.
    /// </summary>
    public interface ICaseCustomerRepository : IAddRepository<Case, Guid>, IGetOneRepository<Case, Guid>
    {
        IEnumerable<Case> GetAllByContact(Guid? sessionId, Guid? contactId);
    }
}
