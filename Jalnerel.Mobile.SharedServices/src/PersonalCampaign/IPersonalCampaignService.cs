/*
 * Declares a read-only message shape with byte Priority and Status, and a service that returns
 * personal campaigns by contact or by card, and messages by contact.
 */
using System;
using System.Collections.Generic;

namespace Jalnerel.Mobile.SharedServices.PersonalCampaign
{
    public interface IPrivateOfficeMessageModel
    {
        DateTime DateCreated { get; }
        Guid Id { get; }
        byte Priority { get;}
        byte Status { get;  }
        string Text { get; }
        string TextCut { get;  }

    }
    public interface IPersonalCampaignService
    {
        IEnumerable<IPersonalCampaignModel> GetAllByContact();
        /// <summary>
        /// cardId is nullable, so the caller may pass no card.
        /// </summary>
        IEnumerable<IPersonalCampaignModel> GetAllByCard(Guid? cardId);
        IEnumerable<IPrivateOfficeMessageModel> GetAllMessageByContact();
    }
}
