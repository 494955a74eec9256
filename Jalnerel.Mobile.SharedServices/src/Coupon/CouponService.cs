/*
 * Coupon operations for the current session: listing purchasable coupon emissions, buying one, and
 * listing the user's active or inactive coupons. Each method wraps a synchronous repository call
 * in Task.Run and returns the task. The call and its exceptions therefore happen on a thread-pool
 * thread and surface when the task is awaited. Session and user ids are read inside the lambdas,
 * when the task runs rather than when the method is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared.Results;
using Interfaces.Customer;
using Jalnerel.Mobile.SharedServices.Account;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using Jalnerel.Data.Models;
using Jalnerel.Data.Utilities;
using Jalnerel.Data.Utilities.Extensions;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Interface;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.SharedServices.Models.OperationModels;

namespace Jalnerel.Mobile.SharedServices.Coupon
{
    public class CouponService : BaseService, ICouponService
    {
        private readonly IPurchasableCouponEmissionCustomerRepository _purchasableCouponRepository;
        private readonly ICouponCustomerRepository _couponCustomerRepository;
        private readonly ICacheService _cacheService;
        private readonly IAccountService _accountRepository;
        public CouponService(ISessionStateMonitor sessionState, ICouponCustomerRepository couponCustomerRepository,
            IPurchasableCouponEmissionCustomerRepository purchasableCouponRepository, IAccountService accountRepository, ICacheService cacheService) : base(sessionState)
        {
            _purchasableCouponRepository = purchasableCouponRepository;
            _couponCustomerRepository = couponCustomerRepository;
            _accountRepository = accountRepository;
            _cacheService = cacheService;
        }


        public Task<IEnumerable<PurchasableCouponEmission>> GetCouponsAsync()
        {
            try
            {
                return Task.Run(() => _purchasableCouponRepository.GetAll(sessionState.SessionId));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Buys exactly one coupon of the given emission with a fixed partner id and the account
        /// service's active card. The card is read when the task runs, and a null active card
        /// faults the task with a NullReferenceException.
        /// </summary>
        public Task<BaseResult<List<Contracts.Customer.Coupon>, Contracts.Shared.Results.ResultInfo>> PurchaseCouponAsync(Guid couponId)
        {
            try
            {
                return Task.Run(() => _couponCustomerRepository.Purchase(
                    new CouponPurchaseInputParameter
                    {
                        SessionId = sessionState.SessionId,
                        PartnerId = new Guid("70646351-E878-E611-80CB-005056A89EAF"),
                        CardId = _accountRepository.ActiveCard.Id,
                        EmissionId = couponId,
                        Quantity = 1
                    }));
            }
            catch
            {
                throw;
            }
        }

        public Task<IEnumerable<Contracts.Customer.Coupon>> GetMyCouponsAsync()
        {
            try
            {
                // The status filter is sent as the enum's integer value, 3 here.
                return Task.Run(() => _couponCustomerRepository.GetAllByContactAndStatus(sessionState.SessionId, sessionState.UserId, (int) CouponStatus.Active));
            }
            catch
            {
                throw;
            }
        }
        public Task<IEnumerable<Contracts.Customer.Coupon>> GetMyCouponsHistoryAsync()
        {
            try
            {
                // Same query as GetMyCouponsAsync with status 5, giving the history list.
                return Task.Run(() => _couponCustomerRepository.GetAllByContactAndStatus(sessionState.SessionId, sessionState.UserId, (int)CouponStatus.NoActive));
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// These numbers are passed as ints to the repository, so changing them changes which
        /// coupons the two queries request.
        /// </summary>
        private enum CouponStatus
        {
            Active = 3,
            NoActive = 5
        }
    }
}
