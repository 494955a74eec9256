/*
 * Data contract for a rating linking a contact and an org unit, optionally tied to a cheque or a
 * case, with a comment, a nullable score and bounds.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class Rating : IBusinessEntity<Guid>
    {
        public Guid OrgUnitId { get; set; }
        public Guid ContactId { get; set; }
        public Guid? ChequeId { get; set; }
        public Guid? CaseId { get; set; }
        public string Comment { get; set; }
        public int? Score { get; set; }
        public int? LowerBound { get; set; }
        public int? UpperBound { get; set; }
        public Guid Id { get; set; }
    }
}
