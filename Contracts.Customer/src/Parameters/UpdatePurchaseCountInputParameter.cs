/*
 * Extends IdentifierInputParameter with the owning purchase list id and a decimal count.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class UpdatePurchaseCountInputParameter : IdentifierInputParameter
    {
        public Guid PurchaseListId { get; set; }
        public decimal Count { get; set; }
    }
}
