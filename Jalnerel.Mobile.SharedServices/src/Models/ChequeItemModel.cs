/*
 * Maps one cheque line contract into a display model. It keeps a whole-number count for the view
 * alongside the exact decimal quantity.
 */
using System;
using Contracts.Customer;
using Contracts.Shared;

namespace Jalnerel.Mobile.SharedServices.Models
{
    public class ChequeItemModel
	{
		public ChequeItemModel()
		{
		}

		public ChequeItemModel(ChequeItem _chequeItem)
		{
			// Every line mapped here gets Number 1, so any position order has to be assigned
			// afterwards.
			Number = 1;
			Title = _chequeItem.ProductName;
			// Convert.ToInt32 rounds the decimal quantity to the nearest integer, with ties going
			// to the even number: 2.5 gives 2 and 1.7 gives 2. Quantity keeps the exact value. A
			// quantity outside the int range throws OverflowException.
			Count = Convert.ToInt32(_chequeItem.Quantity);
			Quantity = _chequeItem.Quantity;
			Sum = _chequeItem.Summ;
			CurrencyType = "гpн. ";
			ProductId = _chequeItem.ProductId;
			IconUrl = _chequeItem.IconUrl;
			Price = _chequeItem.Price;
			Discount = _chequeItem.DiscountedSumm;
			DiscountPercent = _chequeItem.ExternalDiscount;
			Bonus = _chequeItem.Bonus;
			ChequeId = _chequeItem.ChequeId;
			DiscountedSumm = _chequeItem.DiscountedSumm;
			Id = _chequeItem.Id;
			IsActive = _chequeItem.IsActive;
			PaidByBonus = _chequeItem.PaidByBonus;
			PaidFromMoneyAccount =  _chequeItem.PaidFromMoneyAccount;
		}

		public int Number { get; set; }
		public string Title { get; set; }
		public int Count { get; set; }
		public decimal Sum { get; set; }
		public decimal Quantity { get; set; }
		public string CurrencyType { get; set; }
		public decimal Price { get; set; }
		public decimal Discount { get; set; }
		public decimal DiscountPercent { get; set; }
		public Guid ProductId { get; set; }
		public string IconUrl { get; set; }
		public decimal Bonus { get; set; }
		public Guid ChequeId { get; set; }
		public decimal DiscountedSumm { get; set; }
		public Guid Id { get; set; }
		public bool IsActive { get; set; }
		public decimal PaidByBonus { get; set; }
		public decimal PaidByMoney { get; set; }
		public decimal PaidFromMoneyAccount { get; set; }
	}
}
