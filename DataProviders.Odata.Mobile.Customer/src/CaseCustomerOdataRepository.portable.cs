/*
 * Case repository for the customer side. The constructor passes the OData client to
 * BaseOdataRepository, and that base is what satisfies IAddRepository and IGetOneRepository for
 * Case, since this class writes no add or get of its own. Its one query lists the cases for a
 * contact.
 */
namespace DataProviders.Odata.Mobile.Customer
{
    using System;
    using System.Collections.Generic;

    using Contracts.Customer;
    using Contracts.Shared;

    using DataProviders.Metadata;
    using DataProviders.Odata.Mobile.Shared.Interfaces;
    using DataProviders.Odata.Mobile.Shared.Repositories;

    using Interfaces.Customer;
    using Interfaces.Shared;
    using Interfaces.Shared.BaseRepositories;

    /// <summary>
    /// The case customer odata repository.
    /// </summary>
    [DataProvider(DataProviderType.Customer, false)]
    public class CaseCustomerOdataRepository : BaseOdataRepository<Case, Guid>, ICaseCustomerRepository, IAddRepository<Case, Guid>, IGetOneRepository<Case, Guid>
    {
        #region Constructors and Destructors

        public CaseCustomerOdataRepository(IOdataClient serviceClient)
            : base(serviceClient)
        {
        }

        #endregion

        #region Public Methods

        public IEnumerable<Case> GetAllByContact(Guid? sessionId, Guid? contactId)
        {
            // Null ids become empty strings through Nullable ToString.
            return this.GetEntitySet(new {sessionId = sessionId.ToString(), contactId = contactId.ToString()}, "GetAllByContact");
        }

        #endregion
    }
}
