/*
 * Data contract for one product entry in a purchase list, linked by PurchaseListId and ProductId,
 * with nullable count, order, discount and discounted price.
 */
using Contracts.Shared.Interfaces;
using System;

namespace Contracts.Customer
{
    public class Purchase : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public string ProductName { get; set; }
        public Guid ProductId { get; set; }
        public Guid PurchaseListId { get; set; }
        public decimal? Count { get; set; }
        public int? Order { get; set; }
        public decimal? Discount { get; set; }
        public decimal? PriceDiscounted { get; set; }
    }
}
