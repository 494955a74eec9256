/*
 * Reads Bonus records for the customer side through the inherited OData client. Each query names a
 * service action and passes its arguments as an anonymous object. The constructor hands the client
 * to BaseOdataRepository, and both lookups go through its GetEntitySet.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;
    using Common.Mobile;

    using Contracts.Shared;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;

    /// <summary>
    /// The bonus customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class BonusCustomerOdataRepository : BaseOdataRepository<Bonus, Guid>, IBonusCustomerRepository, IBonusSharedRepository
    {
        #region Constructors and Destructors

        public BonusCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        #endregion

        #region Public Methods

        public IEnumerable<Bonus> GetAllByCheque(Guid? sessionId, Guid? chequeId)
        {
            // Both ids go through Nullable ToString, so a missing id is sent as an empty string
            // rather than null.
            return this.GetEntitySet(new {sessionId = sessionId.ToString(), chequeId = chequeId.ToString()}, "GetAllByCheque");
        }

        public IEnumerable<Bonus> GetAllByContact(
            Guid? sessionId, 
            Guid? contactId, 
            int take = 0, 
            int skip = 0)
        {
            // take and skip are passed as ints, unlike the string-converted ids beside them, and
            // their defaults of 0 are passed on as they are.
            return this.GetEntitySet(
                new { sessionId = sessionId.ToString(), contactId = contactId.ToString(), take, skip }, 
                "GetAllByContact");
        }

        #endregion
    }
}
