/*
 * Read-only view of a personal campaign: its name, description, logo, partner and validity dates,
 * with GoodsQuantity next to MinGoodsQuantity. The ids, the dates, the price and Value are
 * nullable, so consumers must handle missing values.
 */
using System;

namespace Jalnerel.Mobile.SharedServices.PersonalCampaign
{
    public interface IPersonalCampaignModel
    {
        bool IsActive { get; }
        decimal GoodsQuantity { get; }
        decimal MinGoodsQuantity { get; }
        string Description { get;  }
        string LogoUrl { get;}
        string Name { get; }
        DateTime? ActualEnd { get; }
        DateTime? ActualStart { get; }
        decimal? GoodsQuantityPrice { get; }
        decimal? Value { get; }
        Guid? CardId { get; }
        Guid? ContactId { get; }
        Guid? PartnerId { get; }
        string PartnerName { get; }
        Guid Id { get; }
    }
}
