/*
 * Base data contract for a purchase list: name, icon, nullable purchase count and type;
 * RecommendedList derives from it.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class PurchaseListBase : IBusinessEntity<Guid>
    {
        public string Name { get; set; }

        public string IconUrl { get; set; }

        public int? PurchaseCount { get; set; }

        public Guid Id { get; set; }
        public int? Type { get; set; }
    }
}
