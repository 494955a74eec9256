using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by InterestCustomerOdataRepository.
    /// </summary>
    public interface IInterestCustomerRepository
    {
        IEnumerable<Interest> GetAllByContact(Guid? sessionId , Guid? contactId);
    }
}
