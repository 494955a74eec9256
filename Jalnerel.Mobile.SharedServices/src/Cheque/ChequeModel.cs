/*
 * Flattens a cheque contract into a view model that holds both raw values and preformatted display
 * strings. It also derives the discount amount as the gap between the full sum and the discounted
 * sum. The parameterless constructor leaves every field at its default so that callers can fill it
 * by hand.
 */
using System;
using Contracts.Shared;

namespace Jalnerel.Mobile.SharedServices.Cheque
{
    public class ChequeModel
	{
		public ChequeModel()
		{

		}

		public ChequeModel(Contracts.Shared.Cheque _cheque)
		{
			Number = _cheque.Number;
			AddressString = _cheque.OrgUnitAddress;
			ShopId = _cheque.OrgUnitId;
			// The date text uses day.month.year. The number strings below use two decimals and the
			// current culture's decimal separator, followed by the currency suffix where one is
			// added.
			DateString = string.Format("{0:dd.MM.yyyy}", _cheque.Date);
			Date = _cheque.Date;
			SumString = string.Format("{0:0.00} грн.",_cheque.Summ);
			// The discount amount is derived here rather than read from the contract. For example,
			// Summ 150.00 and SummDiscounted 120.50 give 29.50. If the discounted sum is higher
			// than the full sum, the result is negative.
			DiscountSum = _cheque.Summ - _cheque.SummDiscounted;
			DiscountSumString = string.Format("{0:0.00} грн.",  _cheque.Summ - _cheque.SummDiscounted);
			PositionsCount = _cheque.ChequeItemCount;
			Discount = _cheque.Discount;
			DiscountString = string.Format("{0:0.00}",_cheque.Discount);
			SumWithDiscount = _cheque.SummDiscounted;
			SumWithDiscountString = string.Format("{0:0.00} грн.",_cheque.SummDiscounted);
			Id = _cheque.Id;
            // When the contract has no score, Score stays 0, so a 0 can mean either no score or a
            // real zero.
            if (_cheque.Score.HasValue) 
                Score = _cheque.Score.Value;
            Bonus = _cheque.Bonus;
            CardId = _cheque.CardId;
            CardNumber = _cheque.CardNumber;
            ContactId = _cheque.ContactId;
            FullName = _cheque.FullName;
            LowerBound = _cheque.LowerBound;
            OperationTypeCode = _cheque.OperationTypeCode;
            OperationTypeName = _cheque.OperationTypeName;
            OrgUnitFullName = _cheque.OperationTypeName;
            PaidByBonus = _cheque.PaidByBonus;
            PaidFromMoneyAccount = _cheque.PaidFromMoneyAccount;
            PartnerId = _cheque.PartnerId;
            PartnerName = _cheque.PartnerName;
            UpperBound = _cheque.UpperBound;
		}

		public Guid Id { get; set; }
		public string Title { get; set; }
		public DateTime Date { get; set; }
		public string DateString { get; set; }
		public decimal Sum { get; set; }
		public string SumString { get; set; }
		public string AddressString { get; set; }
		public Guid ShopId { get; set; }
		public string Number { get; set; }
		public int PositionsCount { get; set; }
		public decimal DiscountSum { get; set; }
		public string DiscountSumString { get; set; }
		public decimal Discount { get; set; }
		public string DiscountString { get; set; }
		public decimal SumWithDiscount { get; set; }
		public string SumWithDiscountString { get; set; }
		public int Score { get; set; }
		public decimal Bonus { get; set; }
		public Guid CardId { get; set; }
        public string CardNumber { get; set; }
        public Guid? ContactId { get; set; }
        public string FullName { get; set; }
        public int? LowerBound { get; set; }
        public int OperationTypeCode { get; set; }
        public string OperationTypeName { get; set; }
        public string OrgUnitFullName { get; set; }
        public decimal PaidByBonus { get; set; }
        public decimal PaidFromMoneyAccount { get; set; }
        public Guid PartnerId { get; set; }
        public string PartnerName { get; set; }
        public int? UpperBound { get; set; }
	}
}
