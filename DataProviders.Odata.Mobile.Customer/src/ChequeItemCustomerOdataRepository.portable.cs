/*
 * Lists the items of one cheque for the customer side through GetEntitySet from
 * BaseOdataRepository, after the constructor hands over the OData client.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;
    using Common.Mobile;

    using Contracts.Customer;
    using Contracts.Shared;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;

    /// <summary>
    /// The cheque item customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class ChequeItemCustomerOdataRepository : BaseOdataRepository<ChequeItem, Guid>, IChequeItemCustomerRepository
    {
        #region Constructors and Destructors

        public ChequeItemCustomerOdataRepository(IOdataClient serviceClient)
            :
                base(serviceClient)
        {
        }

        #endregion

        #region Public Methods

        public IEnumerable<ChequeItem> GetAllByCheque(Guid? sessionId, Guid? chequeId, bool isActive = false)
        {
            // isActive defaults to false and is sent through bool ToString, which gives "False" or
            // "True". Null ids become empty strings.
            return this.GetEntitySet(new { sessionId = sessionId.ToString(), chequeId = chequeId.ToString(), isActive = isActive.ToString() }, "GetAllByCheque");
        }
        #endregion
    }
}
