/*
 * Plain data holder for a coupon on sale. Unlike MyCouponModel, its start and end dates cannot be
 * null, and it adds a price, a colour string and two display flags.
 */
using System;

namespace Jalnerel.Models
{
    public class PurchasableCouponModel
    {
        public PurchasableCouponModel()
        {
        }

        public DateTime ActualEnd { get; set; }

        public DateTime ActualStart { get; set; }

        public string Description { get; set; }

        public Guid Id { get; set; }

        public string ImageUrl { get; set; }

        public string Name { get; set; }

        public decimal Price { get; set; }

        public string Color {set;get;}

        public bool VisibleAlertLable { get; set; }

        public bool EnableBuyButton { get; set; }
    }
}
