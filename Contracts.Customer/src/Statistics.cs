/*
 * Aggregate data contract for one record's totals: item quantity, total, discounted and saved
 * sums, plus bonus and money balances, each with debit and credit totals; bonus also has an active
 * balance.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class Statistics : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public int Quantity { get; set; }
        public decimal Summ { get; set; }
        public decimal SummDiscounted { get; set; }
        public decimal SummSaved { get; set; }
        public decimal ActiveBonusBalance { get; set; }
        public decimal BonusBalance { get; set; }
        public decimal BonusDebet { get; set; }
        public decimal BonusCredit { get; set; }
        public decimal MoneyBalance { get; set; }
        public decimal MoneyDebet { get; set; }
        public decimal MoneyCredit { get; set; }
    }
}
