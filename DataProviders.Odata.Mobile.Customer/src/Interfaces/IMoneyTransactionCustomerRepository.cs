/*
 * Declares the customer-side read of a contact's money transactions by session and contact id,
 * with take and skip counts defaulting to 0.
 */
using Contracts.Customer;
using Contracts.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by MoneyTransactionCustomerOdataRepository.
    /// </summary>
    public interface IMoneyTransactionCustomerRepository
    {
        IEnumerable<MoneyTransaction> GetAllByContact(Guid? sessionId, Guid? contactId, int take = 0, int skip = 0);
    }
}
