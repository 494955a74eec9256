/*
 * Summary data contract for a customer dashboard, carrying a full name, nullable campaign, bonus
 * and money counts, and the name split into parts.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    public class CustomerDashboard: IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public string FullName { get; set; }
        public int? CampaignCount { get; set; }
        public decimal? BonusCount { get; set; }
        public decimal? MoneyCount { get; set; }

        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
    }
}
