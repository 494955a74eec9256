/*
 * Builds the dashboard summary from a CustomerDashboard contract, taking the names, the id and the
 * bonus, money and campaign counts. The mapping constructor does not set the other counters or the
 * turbo values, so they stay zero unless a caller assigns them.
 */
using Contracts.Customer;
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
    [Serializable]
    public class CustomerDashboardModel
	{
		public CustomerDashboardModel()
		{
		}

		public CustomerDashboardModel(CustomerDashboard customerDashboard)
		{
			// Missing counts become 0 here. After this constructor the three nullable properties
			// are therefore never null, and a 0 cannot tell missing data apart from a real zero.
			BonusCount = customerDashboard.BonusCount ?? 0;
			MoneyCount = customerDashboard.MoneyCount ?? 0; 
			CampaignCount = customerDashboard.CampaignCount ?? 0;
            FullName = customerDashboard.FullName;
            Id = customerDashboard.Id;
            FirstName = customerDashboard.FirstName;
            LastName = customerDashboard.LastName;
            MiddleName = customerDashboard.MiddleName;
        }

		public decimal? BonusCount { get; set; }
		public decimal? MoneyCount { get; set; }
		public int? CampaignCount { get; set; }
		public int CountFavoriteList { get; set; }
		public int CaseCount { get; set; }
		public int ChequeCount { get; set; }
		public int CountFavoriteRecipe { get; set; }
		public int CountNews { get; set; }
		public int CouponCount { get; set; }
		public string FullName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public Guid Id { get; set; }
		public int PersonalCampaignCount { get; set; }
		public int PurchaselistCount { get; set; }
		public decimal TurboDiscount { get; set; }
		public decimal TurboValue { get; set; }
	}
}
