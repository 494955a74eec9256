/*
 * Wraps a personal campaign model and exposes it for display. Every data property reads through to
 * the wrapped model on each access. The only additions are three formatted strings (the minimum
 * quantity, the date period and the deal value) and a New flag fixed at false.
 */
using System;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.PersonalCampaign;

namespace Jalnerel.Mobile.ViewModels
{
    public class PersonalCampaignViewModel : IPersonalCampaignViewModel, IPersonalCampaignModel
    {
        public PersonalCampaignViewModel(IPersonalCampaignModel personalCampaignModel)
        {
            // The model is stored without a null check, so a null argument fails only when a
            // property is first read.
            _personalCampaignModel = personalCampaignModel;
        }

        private readonly IPersonalCampaignModel _personalCampaignModel;

        #region Implementation of IPersonalCampaignModel

        public bool IsActive => _personalCampaignModel.IsActive;

        public decimal GoodsQuantity => _personalCampaignModel.GoodsQuantity;
        public decimal MinGoodsQuantity => _personalCampaignModel.MinGoodsQuantity;

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest whole number, with halves going to the even
        /// neighbour. A minimum of 5 shows as the TextNoLess text, then 5, then the TextOfProducts
        /// text, separated by spaces.
        /// </summary>
        public string MinGoodsQuantityStr => AppResources.TextNoLess + " " + Convert.ToInt32(_personalCampaignModel.MinGoodsQuantity) + " " + AppResources.TextOfProducts;

        public string Description => _personalCampaignModel.Description;

        public string LogoUrl => _personalCampaignModel.LogoUrl;

        public string Name => _personalCampaignModel.Name;

        public DateTime? ActualEnd => _personalCampaignModel.ActualEnd;
        public DateTime? ActualStart => _personalCampaignModel.ActualStart;

        public decimal? GoodsQuantityPrice => _personalCampaignModel.GoodsQuantityPrice;

        public decimal? Value => _personalCampaignModel.Value;

        public Guid? CardId => _personalCampaignModel.CardId;
        public Guid? ContactId => _personalCampaignModel.ContactId;

        public Guid? PartnerId => _personalCampaignModel.PartnerId;

        public string PartnerName => _personalCampaignModel.PartnerName;

        public Guid Id => _personalCampaignModel.Id;

        /// <summary>
        /// Only day and month are shown. A null start or end formats as an empty string, for
        /// example " - 05.06".
        /// </summary>
        public string PeriodString => string.Format("{0:dd.MM} - {1:dd.MM}", _personalCampaignModel.ActualStart, _personalCampaignModel.ActualEnd);

        /// <summary>
        /// Always false for campaigns built through this wrapper.
        /// </summary>
        public bool New => false;

        /// <summary>
        /// A percentage discount takes precedence. Value 15 gives "-15%". Without it,
        /// GoodsQuantityPrice 2 and GoodsQuantity 3 give "2 + 1" (pay for two, one extra). A null
        /// nullable decimal converts to 0 here.
        /// </summary>
        public string ValueString => _personalCampaignModel.Value.HasValue ? "-" + Convert.ToInt32(_personalCampaignModel.Value) + "%" : Convert.ToInt32(_personalCampaignModel.GoodsQuantityPrice) + " + " + Convert.ToInt32(_personalCampaignModel.GoodsQuantity - _personalCampaignModel.GoodsQuantityPrice);
        #endregion
    }
}
