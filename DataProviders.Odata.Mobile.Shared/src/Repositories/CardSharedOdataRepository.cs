/*
 * Card repository with two listing queries scoped by contact, one of them also filtered by card
 * status. Both pass an anonymous parameter object to the base class's GetEntitySet.
 */
using System;
using System.Collections.Generic;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;
using Interfaces.Shared.BaseRepositories;
using Contracts.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    /// <summary>
    /// Repository for providing card's OData service's operations
    /// </summary>
    [DataProvider(DataProviderType.Odata, false)]
    public class CardSharedOdataRepository : BaseOdataRepository<Card, Guid>, ICardSharedRepository, IGetOneRepository<Card, Guid>
    {
        public CardSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        public IEnumerable<Card> GetAllByContact(Guid? sessionId, Guid? contactId)
        {
            // Passes the function name explicitly; it matches the caller name that
            // CallerMemberName would otherwise supply. A null response becomes an empty list.
            return GetEntitySet(new
                {
                    SessionId = sessionId.ToString(),
                    ContactId = contactId.ToString()
                },
                                "GetAllByContact");
        }

        public IEnumerable<Card> GetAllByContactAndStatus(Guid? sessionId, Guid? contactId, int? status)
        {
            // Status is sent under the parameter name CardStatus, converted to a string like the
            // ids.
            return GetEntitySet(new
                {
                    SessionId = sessionId.ToString(),
                    ContactId = contactId.ToString(),
                    CardStatus = status.ToString()
                },
                                "GetAllByContactAndStatus");
        }
    }
}
