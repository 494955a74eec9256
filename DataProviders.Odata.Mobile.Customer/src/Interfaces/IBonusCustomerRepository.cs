/*
 * Declares bonus reads for the customer side, by cheque or by contact, and extends
 * IBonusSharedRepository, which declares no members.
 */
using Contracts.Shared;
using Interfaces.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by BonusCustomerOdataRepository.
    /// </summary>
    public interface IBonusCustomerRepository : IBonusSharedRepository
    {
        IEnumerable<Bonus> GetAllByCheque(Guid? sessionId, Guid? chequeId);
        /// <summary>
        /// take and skip default to 0 when the caller omits them.
        /// </summary>
        IEnumerable<Bonus> GetAllByContact(Guid? sessionId, Guid? contactId, int take = 0, int skip = 0);
    }
}
