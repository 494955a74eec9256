using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PrivateOfficeMessageCustomerOdataRepository.
    /// </summary>
    public interface IPrivateOfficeMessageCustomerRepository
    {
        IEnumerable<PrivateOfficeMessage> GetAllByContact(Guid? sessionId , Guid? contactId);
    }
}
