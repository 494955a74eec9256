/*
 * Data contract for one money operation: an amount with integer operation and origin codes,
 * created and start dates, and optional contact and card ids, with the org unit, cheque, scheduler
 * task and POS ids each paired with a name or number.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class MoneyTransaction : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid? ContactId { get; set; }
        public Guid? CardId { get; set; }
        public decimal Summ { get; set; }
        public int OperationType { get; set; }
        public int OperationOriginType { get; set; }
        public Guid? OrgUnitId { get; set; }
        public string OrgUnitName { get; set; }
        public Guid? ChequeId { get; set; }
        public string ChequeNumber { get; set; }
        public Guid? SchedulerTaskId { get; set; }
        public string SchedulerTaskName { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ActualStart { get; set; }
        public Guid? PosId { get; set; }
        public string PosName { get; set; }
    }
}
