/*
 * Lists cheques by contact, by card or by partner, each with take and skip counts.
 */
using Contracts.Shared;
using Interfaces.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by ChequeSharedOdataRepository.
    /// </summary>
    public interface IChequeSharedRepository
    {
        /// <summary>
        /// take and skip default to 0 in all three methods, so callers may leave them out.
        /// </summary>
        IEnumerable<Cheque> GetAllByContact(Guid? sessionId, Guid? contactId, int take = 0, int skip = 0);
        IEnumerable<Cheque> GetAllByCard(Guid? sessionId, Guid? cardId, int take = 0, int skip = 0);
        IEnumerable<Cheque> GetAllByPartner(Guid? sessionId, Guid? partnerId, int take = 0, int skip = 0);
    }
}
