/*
 * Extends IdentifierInputParameter with the id of the purchase list to merge.
 */
using System;

namespace Contracts.Customer.Parameters
{
    public class MergePurchaseListInputParameter : IdentifierInputParameter
    {
        public Guid PurchaseListId { get; set; }
    }
}
