/*
 * Customer-side coupon repository with three queries that list a contact's coupons, optionally
 * narrowed by partner or status, and one purchase that posts a parameter object. The queries use
 * GetEntitySet and the purchase uses PostForEntitySet, both from BaseOdataRepository, which takes
 * the OData client from the constructor. Unlike most sibling repositories, it carries no
 * DataProvider attribute.
 */
using System.Collections.Generic;
using Common.Mobile;
using Contracts.Customer.Parameters;
using Contracts.Shared;
using Contracts.Shared.Results;

namespace DataProviders.Odata.Mobile.Customer
{
    using System;

    using Contracts.Customer;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared.BaseRepositories;

    /// <summary>
    /// The coupon customer odata repository.
    /// </summary>
    public class CouponCustomerOdataRepository : BaseOdataRepository<Coupon, Guid>, ICouponCustomerRepository, IGetOneRepository<Coupon, Guid>
    {
        public CouponCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        public IEnumerable<Coupon> GetAllByContact(Guid? sessionId, Guid? contactId)
        {
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString() }, "GetAllByContact");
        }

        public IEnumerable<Coupon> GetAllByContactAndPartner(Guid? sessionId, Guid? contactId, Guid? partnerId)
        {
            return this.GetEntitySet(new {sessionId = sessionId.ToString(), contactId = contactId.ToString(), partnerId = partnerId.ToString()}, "GetAllByContactAndPartner");
        }

        public IEnumerable<Coupon> GetAllByContactAndStatus(Guid? sessionId, Guid? contactId, int? status)
        {
            // status is a nullable int: null is sent as an empty string and, for example, 2 as
            // "2".
            return this.GetEntitySet(new {sessionId = sessionId.ToString(), contactId = contactId.ToString(), status = status.ToString()}, "GetAllByContactAndStatus");
        }

        public BaseResult<List<Coupon>, ResultInfo> Purchase(CouponPurchaseInputParameter parameter)
        {
            // The BaseResult value is a List of Coupon rather than an id.
            return this.PostForEntitySet<CouponPurchaseInputParameter, Coupon>(parameter, "Purchase");
        }
    }
}
