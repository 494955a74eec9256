/*
 * Reads a partner's campaigns or one campaign by id, each filtered by an active flag.
 */
using Common.Mobile.Helpers;
using Contracts.Shared;
using Interfaces.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by CampaignSharedOdataRepository.
    /// </summary>
    public interface ICampaignSharedRepository
    {
        IEnumerable<Campaign> GetAllByPartner(Guid? sessionId, Guid? partnerId, bool isActive = true);
        /// <summary>
        /// isActive has no default here, whereas in GetAllByPartner it defaults to true.
        /// </summary>
        Campaign GetOne(Guid? sessionId, Guid? id, bool isActive);
    }
}
