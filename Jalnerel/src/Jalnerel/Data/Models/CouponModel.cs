/*
 * Adds one StartAndEndDate string to the members inherited from Coupon.
 */
using System;
using Contracts.Customer;

namespace Jalnerel.Data.Models
{
    [Serializable]
    public class CouponModel : Coupon
    {
        public CouponModel() { }

        public string StartAndEndDate { get; set; }
    }
}
