using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by SocialAccountCustomerOdataRepository.
    /// </summary>
    public interface ISocialAccountCustomerRepository
    {
        IEnumerable<SocialAccount> GetAllByContact(Guid? sessionId , Guid? contactId);
    }
}
