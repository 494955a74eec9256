/*
 * Lists personal campaigns for a contact or for a card; each call takes a nullable session id and
 * a nullable owner id.
 */
using Contracts.Shared;
using System;
using System.Collections.Generic;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by PersonalCampaignCustomerOdataRepository.
    /// </summary>
    public interface IPersonalCampaignCustomerRepository
    {
        IEnumerable<PersonalCampaign> GetAllByContact(Guid? sessionId , Guid? contactId);
        IEnumerable<PersonalCampaign> GetAllByCard(Guid? sessionId , Guid? cardId);
    }
}
