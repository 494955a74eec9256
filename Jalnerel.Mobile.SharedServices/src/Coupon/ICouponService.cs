/*
 * Asynchronous coupon operations: list the coupons that can be bought, buy one by its id, and read
 * one's own coupons and coupon history. A purchase returns a BaseResult that pairs the resulting
 * coupon list with a ResultInfo.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Contracts.Customer;
using Contracts.Shared.Results;


namespace Jalnerel.Mobile.SharedServices.Coupon
{
    public interface ICouponService
    {
        Task<IEnumerable<PurchasableCouponEmission>> GetCouponsAsync();

        /// <summary>
        /// Покупка купона
        /// </summary>
        /// <param name="couponId">Id</param>
        /// <returns></returns>
        Task<BaseResult<List<Contracts.Customer.Coupon>, ResultInfo>> PurchaseCouponAsync(Guid couponId);

        Task<IEnumerable<Contracts.Customer.Coupon>> GetMyCouponsAsync();
        Task<IEnumerable<Contracts.Customer.Coupon>> GetMyCouponsHistoryAsync();
    }
}
