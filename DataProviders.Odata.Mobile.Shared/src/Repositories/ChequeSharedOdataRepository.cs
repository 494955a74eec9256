/*
 * Fetches Cheque sets from the OData service, filtered by contact, card or partner, through the
 * inherited GetEntitySet helper of BaseOdataRepository. Each method turns every argument into a
 * string inside an anonymous object. It then passes its operation name as the second argument.
 */
using System;
using System.Collections.Generic;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class ChequeSharedOdataRepository : BaseOdataRepository<Cheque, Guid>, IChequeSharedRepository
    {
        public ChequeSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        public IEnumerable<Cheque> GetAllByContact(Guid? sessionId, Guid? contactId, int take = 0, int skip = 0)
        {
            // Nullable ToString gives an empty string for null, so a missing sessionId or
            // contactId is sent as empty text rather than failing. The take and skip values
            // default to 0 and are sent as "0".
            return GetEntitySet(new { sessionId = sessionId.ToString(), contactId = contactId.ToString(), take = take.ToString(), skip = skip.ToString() },"GetAllByContact");
        }

        public IEnumerable<Cheque> GetAllByCard(Guid? sessionId, Guid? cardId, int take = 0, int skip = 0)
        {
            return GetEntitySet(new { sessionId = sessionId.ToString(), cardId = cardId.ToString(), take = take.ToString(), skip = skip.ToString() }, "GetAllByCard");
        }

        public IEnumerable<Cheque> GetAllByPartner(Guid? sessionId, Guid? partnerId, int take = 0, int skip = 0)
        {
            return GetEntitySet(new { sessionId = sessionId.ToString(), partnerId = partnerId.ToString(), take = take.ToString(), skip = skip.ToString() }, "GetAllByPartner");
        }
    }
}
