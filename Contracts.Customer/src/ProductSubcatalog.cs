using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    /// <summary>
    /// Subcatalog of a product catalog.
    /// </summary>
    public class ProductSubcatalog : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
    }
}
