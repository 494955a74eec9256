/*
 * Lists a contact's cards, either all of them or only those with a given status.
 */
using Contracts.Shared;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by CardSharedOdataRepository.
    /// </summary>
    public interface ICardSharedRepository
    {
        IEnumerable<Card> GetAllByContact(Guid? sessionId, Guid? contactId);
        /// <summary>
        /// status is a nullable int, and this contract does not define its values.
        /// </summary>
        IEnumerable<Card> GetAllByContactAndStatus(Guid? sessionId, Guid? contactId, int? status);
    }
}
