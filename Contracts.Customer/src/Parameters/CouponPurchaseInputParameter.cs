using System;
using Contracts.Shared.Parameters;

namespace Contracts.Customer.Parameters
{
    /// <summary>
    /// Request to buy coupons of an emission with a card's bonuses.
    /// </summary>
    public class CouponPurchaseInputParameter : SessionInputParameter
    {
        public Guid CardId { get; set; }
        public Guid EmissionId { get; set; }
        public Guid PartnerId { get; set; }
        public int Quantity { get; set; }
    }
}
