/*
 * Lists a contact's money transactions page by page for the customer side, using GetEntitySet from
 * BaseOdataRepository<MoneyTransaction, Guid>, which receives the OData client from the
 * constructor.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Common.Mobile;

    using Contracts.Customer;
    using Contracts.Shared;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;

    /// <summary>
    /// The money transaction customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class MoneyTransactionCustomerOdataRepository : BaseOdataRepository<MoneyTransaction, Guid>, IMoneyTransactionCustomerRepository
    {
        #region Constructors and Destructors

        public MoneyTransactionCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        /// <summary>
        /// Get all by contact id
        /// </summary>
        public IEnumerable<MoneyTransaction> GetAllByContact(Guid? sessionId, Guid? contactId, int take = 0, int skip = 0)
        {
            // All four values are sent as strings. Null ids become empty strings, and take and
            // skip, both 0 by default, go out as, for example, "10" and "20" for take 10 and skip
            // 20.
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString(), take = take.ToString(), skip = skip.ToString() }, "GetAllByContact");
        }
        #endregion
    }
}
