/*
 * Lists a contact's children for the customer side. The constructor passes the OData client to
 * BaseOdataRepository, and the single query builds an anonymous object of session and contact ids
 * for GetEntitySet under the GetAllByContact action.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Contracts.Customer;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;

    /// <summary>
    /// The child customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class ChildCustomerOdataRepository : BaseOdataRepository<Child, Guid>, IChildCustomerRepository
    {
        #region Constructors and Destructors

        public ChildCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        #endregion

        #region Public Methods

        public IEnumerable<Child> GetAllByContact(Guid? sessionId, Guid? contactId)
        {
            // Missing ids are sent as empty strings, since Nullable ToString returns one for a
            // null value.
            return this.GetEntitySet(new {sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
        }

        #endregion
    }
}
