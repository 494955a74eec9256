using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    /// <summary>
    /// Product catalog of a region for a period.
    /// </summary>
    public class ProductCatalog : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        public bool IsActive { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
