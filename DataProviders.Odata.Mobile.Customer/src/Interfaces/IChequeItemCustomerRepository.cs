using Contracts.Customer;
using Contracts.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ChequeItemCustomerOdataRepository.
    /// </summary>
    public interface IChequeItemCustomerRepository
    {
        IEnumerable<ChequeItem> GetAllByCheque(Guid? sessionId, Guid? chequeId, bool isActive = false);
    }
}
