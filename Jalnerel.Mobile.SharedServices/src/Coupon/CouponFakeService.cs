/*
 * Coupon source that needs only the session monitor and returns no coupons.
 */
using System.Collections.Generic;
using System.Linq;
using Contracts.Shared.Results;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Interfaces.Shared;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Data.Utilities.Extensions;
using Jalnerel.Helpers.Logger;

namespace Jalnerel.Mobile.SharedServices.Coupon
{
    public class CouponFakeService : BaseService
    {
        public CouponFakeService(ISessionStateMonitor sessionState) : base(sessionState) { }

        /// <summary>
        /// Returns an empty sequence rather than null, so callers can enumerate it directly.
        /// </summary>
        public IEnumerable<CouponModel> GetCoupons()
        {
            return Enumerable.Empty<CouponModel>();
        }
    }
}
