using Contracts.Customer;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ManagedProductGroupCustomerOdataRepository.
    /// </summary>
    public interface IManagedProductGroupCustomerRepository
    {
        IEnumerable<ManagedProductGroup> GetAllByCard(Guid? sessionId , Guid? cardId);
    }
}
