/*
 * Reads a contact's coupons, optionally narrowed by partner or by status, reads one coupon by key,
 * and buys coupons.
 */
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared;
using Contracts.Shared.Results;
using Interfaces.Shared.BaseRepositories;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by CouponCustomerOdataRepository.
    /// </summary>
    public interface ICouponCustomerRepository : IGetOneRepository<Coupon, Guid>
    {
        IEnumerable<Coupon> GetAllByContact(Guid? sessionId, Guid? contactId);
        IEnumerable<Coupon> GetAllByContactAndPartner(Guid? sessionId, Guid? contactId, Guid? partnerId);
        IEnumerable<Coupon> GetAllByContactAndStatus(Guid? sessionId, Guid? contactId, int? status);
        /// <summary>
        /// Takes the card, emission, partner and quantity in one request and returns a list of
        /// coupons rather than a single coupon.
        /// </summary>
        BaseResult<List<Coupon>, ResultInfo> Purchase(CouponPurchaseInputParameter parameter);
    }
}
