using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ChildCustomerOdataRepository.
    /// </summary>
    public interface IChildCustomerRepository
    {
        IEnumerable<Child> GetAllByContact(Guid? sessionId, Guid? contactId);
    }
}
