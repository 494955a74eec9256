/*
 * Extends SessionInputParameter with a PurchaseList entity and a list of Purchase items.
 */
using System.Collections.Generic;
using Contracts.Shared.Parameters;
using Contracts.Customer;

namespace Contracts.Customer.Parameters
{
    public class PurchaseListInputParameter : SessionInputParameter
    {
        public List<Purchase> Purchases { get; set; }
        public PurchaseList Entity { get; set; }

    }
}
