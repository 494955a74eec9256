/*
 * Data contract for a coupon emission offered for purchase: name, description, image, required
 * start and end dates and a decimal price.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class PurchasableCouponEmission : IBusinessEntity<Guid>
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public DateTime ActualStart { get; set; }
        public DateTime ActualEnd { get; set; }
        public decimal Price { get; set; }
        public Guid Id { get; set; }
    }
}
