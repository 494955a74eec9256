/*
 * Adds date-bounded cheque listings and a lookup of one cheque by key to the shared cheque reads.
 */
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by ChequeCustomerOdataRepository.
    /// </summary>
    public interface IChequeCustomerRepository : IChequeSharedRepository, IGetOneRepository<Cheque, Guid>
    {
        /// <summary>
        /// Both date bounds default to null, and take and skip default to 0, so a call that passes
        /// only the session and card ids supplies none of them.
        /// </summary>
        IEnumerable<Cheque> GetAllByCardAndDate(Guid? sessionId, Guid? cardId, DateTime? dateStart = null, DateTime? dateEnd = null, int take = 0, int skip = 0);
        IEnumerable<Cheque> GetAllByContactAndDate(Guid? sessionId, Guid? contactId, DateTime? dateStart = null, DateTime? dateEnd = null, int take = 0, int skip = 0);
    }
}
