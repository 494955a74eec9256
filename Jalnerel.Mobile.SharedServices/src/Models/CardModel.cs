/*
 * Copies a card contract into a serializable model field by field. It adds two derived values: the
 * master account card type, which is kept only when a master account is linked, and AlreadySaved,
 * which is computed from Credit. NewCard is not stored; it is worked out on each read from the
 * card number.
 */
using Contracts.Shared;
using System;
namespace Jalnerel.Mobile.SharedServices.Models
{
    [Serializable]
    public class CardModel
	{
		public CardModel()
		{

		}

		public CardModel(Card card)
		{
			ActiveBalance = card.ActiveBalance;
			Balance = card.Balance;
			BonusType = card.BonusType;
			CardType = card.CardType;
			CollaborationType = card.CollaborationType;
			ContactId = card.ContactId;
			Credit = card.Credit;
			Debet = card.Debet;
			Discount = card.Discount;
			DiscountSumm = card.DiscountSumm;
			ExpiryDate = card.ExpiryDate;
			FullName = card.FullName;
			Id = card.Id;
			ModifiedOn = card.ModifiedOn;
			MoneyBalance = card.MoneyBalance;
			MoneyCredit = card.MoneyCredit;
			MoneyDebet = card.MoneyDebet;
			Number = card.Number;
			OrgUnitId = card.OrgUnitId;
			OrgUnitName = card.OrgUnitName;
			PartnerId = card.PartnerId;
			PartnerName = card.PartnerName;
			Quantity = card.Quantity;
			StatusCode = card.StatusCode;
			StatusDate = card.StatusDate;
			Summ = card.Summ;
			SummDiscounted = card.SummDiscounted;
			TechType = card.TechType;
            AllowMoneyWriteOff = card.AllowMoneyWriteOff;
            // If the contract has no master account id, the card type is set to null even when the
            // contract carries one. After this constructor, the type is therefore present only
            // together with an id.
            MasterAccountCardType = card.MasterAccountId.HasValue ? card.MasterAccountCardType : null;
            MasterAccountId = card.MasterAccountId;
            MasterActiveBalance = card.MasterActiveBalance;
            MasterMoneyBalance = card.MasterMoneyBalance;
            // Credit is divided by 100 and rounded to two places using Math.Round's default
            // midpoint-to-even rule. For example, Credit 1234.567 gives 12.34567, which rounds to
            // 12.35.
            AlreadySaved = Math.Round(Credit / 100,2);
        }

		public decimal ActiveBalance { get; set; }
		public decimal Balance { get; set; }
		public int BonusType { get; set; }
		public string CardType { get; set; }
		public int CollaborationType { get; set; }
		public Guid? ContactId { get; set; }
		public decimal Credit { get; set; }
		public decimal Debet { get; set; }
		public decimal Discount { get; set; }
		public decimal DiscountSumm { get; set; }
		public DateTime? ExpiryDate { get; set; }
		public string FullName { get; set; }
		public Guid Id { get; set; }
		public DateTime? ModifiedOn { get; set; }
		public decimal MoneyBalance { get; set; }
		public decimal MoneyCredit { get; set; }
		public decimal MoneyDebet { get; set; }
		public string Number { get; set; }
		public bool NewCard
		{
			// Returns true only when the number text starts with 26. A null Number returns false
			// instead of throwing.
			get { return Number?.StartsWith("26") ?? false; }
		}
		public Guid? OrgUnitId { get; set; }
		public string OrgUnitName { get; set; }
		public Guid? PartnerId { get; set; }
		public string PartnerName { get; set; }
		public int Quantity { get; set; }
		public int StatusCode { get; set; }
		public DateTime? StatusDate { get; set; }
		public decimal Summ { get; set; }
		public decimal SummDiscounted { get; set; }
		public int TechType { get; set; }
        public bool? AllowMoneyWriteOff { get; set; }
        public int? MasterAccountCardType { get; set; }
        public Guid? MasterAccountId { get; set; }
        public decimal? MasterActiveBalance { get; set; }
        public decimal? MasterMoneyBalance { get; set; }
		public decimal AlreadySaved { get; set; }
	}
}
