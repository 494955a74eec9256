using System;

namespace Contracts.Customer
{
    /// <summary>
    /// Shopping list of a contact.
    /// </summary>
    public class PurchaseList : PurchaseListBase
    {
        public Guid ContactId { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateModified { get; set; }
        public Guid? OrgUnitId { get; set; }
    }
}
