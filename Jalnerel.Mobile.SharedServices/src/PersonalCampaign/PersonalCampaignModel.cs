/*
 * Holds one personal campaign as a settable model, filled either through the empty constructor and
 * setters or by copying each field from a shared contract object.
 */
using System;

namespace Jalnerel.Mobile.SharedServices.PersonalCampaign
{
    /// <summary>
    /// The quantity fields and the nullable dates carry no checks. A missing ActualStart or
    /// ActualEnd means that bound is not given.
    /// </summary>
    public class PersonalCampaignModel : IPersonalCampaignModel
    {
        /// <summary>
        /// Leaves every property at its default: false, zero, null, and Guid.Empty for Id.
        /// </summary>
        public PersonalCampaignModel()
		{
		}

		/// <summary>
		/// Copies the fields one by one, so a null argument throws NullReferenceException on the
		/// first read.
		/// </summary>
		public PersonalCampaignModel(Contracts.Shared.PersonalCampaign personalCampaign)
		{
			IsActive = personalCampaign.IsActive;
			// A missing source quantity becomes 0, so here "not given" and zero look the same,
			// unlike the nullable price and value.
			GoodsQuantity = personalCampaign.GoodsQuantity ?? 0;
			MinGoodsQuantity = personalCampaign.MinGoodsQuantity;
			Description = personalCampaign.Description;
			LogoUrl = personalCampaign.LogoUrl;
			Name = personalCampaign.Name;
			ActualEnd = personalCampaign.ActualEnd;
			ActualStart = personalCampaign.ActualStart;
			GoodsQuantityPrice = personalCampaign.GoodsQuantityPrice;
			Value = personalCampaign.Value;
			CardId = personalCampaign.CardId;
			ContactId = personalCampaign.ContactId;
			PartnerId = personalCampaign.PartnerId;
			PartnerName = personalCampaign.PartnerName;
			Id = personalCampaign.Id;
		}

		public bool IsActive { get; set; }
		public decimal GoodsQuantity { get; set; }
		public decimal MinGoodsQuantity { get; set; }
		public string Description { get; set; }
		public string LogoUrl { get; set; }
		public string Name { get; set; }
		public DateTime? ActualEnd { get; set; }
		public DateTime? ActualStart { get; set; }
		public decimal? GoodsQuantityPrice { get; set; }
		public decimal? Value { get; set; }
		public Guid? CardId { get; set; }
		public Guid? ContactId { get; set; }
		public Guid? PartnerId { get; set; }
		public string PartnerName { get; set; }
		public Guid Id { get; set; }
    }
}
