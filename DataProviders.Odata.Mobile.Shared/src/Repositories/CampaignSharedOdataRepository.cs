/*
 * Campaign repository that adds a listing filtered by partner and a lookup with an active flag.
 * Both go through the base class's generic OData get and list helpers.
 */
using System;
using System.Collections.Generic;
using Common.Mobile.Helpers;
using Contracts.Shared;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    /// <summary>
    /// Repository for providing campaign's OData service's operations
    /// </summary>
    [DataProvider(DataProviderType.Odata, false)]
    public class CampaignSharedOdataRepository : BaseOdataRepository<Campaign, Guid>, ICampaignSharedRepository
    {
        public CampaignSharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        public IEnumerable<Campaign> GetAllByPartner(Guid? sessionId, Guid? partnerId, bool isActive = true)
        {
            // Ids are sent as strings and IsActive as a bool. The result is never null, because
            // GetEntitySet replaces a null response with an empty list.
            return GetEntitySet(new
                {
                    SessionId = sessionId.ToString(),
                    PartnerId = partnerId.ToString(),
                    IsActive = isActive
                }, "GetAllByPartner");
        }

        public Campaign GetOne(Guid? sessionId, Guid? id, bool isActive)
        {
            // Goes through Get(object), so it queries the "Get" function. Unlike the list call,
            // IsActive is sent as a string here. A missing entry yields a new, empty Campaign
            // rather than null.
            return Get(new { SessionId = sessionId.ToString(), Id = id.ToString(), IsActive = isActive.ToString() });
        }
    }
}
