/*
 * Named product group keyed by Guid, which ManagedProductGroup extends.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer
{
    public class ProductGroup : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
