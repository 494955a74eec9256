/*
 * Data contract for one line of a cheque, linked to its parent by ChequeId and to a product by
 * ProductId, holding quantity, price and decimal amounts for sums, discounts, bonus and the
 * payment split.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class ChequeItem : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public Guid ChequeId { get; set; }
        public string ProductName { get; set; }
        public Guid ProductId { get; set; }
        public bool IsActive { get; set; }
        public decimal Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal Summ { get; set; }
        public decimal DiscountedSumm { get; set; }
        public decimal ExternalDiscount { get; set; }
        public string IconUrl { get; set; }
        public decimal Bonus { get; set; }
        public decimal PaidByBonus { get; set; }
        public decimal PaidFromMoneyAccount { get; set; }
    }
}
