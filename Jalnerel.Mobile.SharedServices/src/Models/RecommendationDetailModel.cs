/*
 * Maps a recommended list contract into a detail model. It copies the name as Title, along with
 * the id, icon, purchase count and type.
 */
using System;
using Contracts.Customer;

namespace Jalnerel.Mobile.SharedServices.Models
{
	public class RecommendationDetailModel
	{
		public RecommendationDetailModel()
		{
		}

		public RecommendationDetailModel(RecommendedList _recommendedList)
		{
			Title = _recommendedList.Name;
			Id = _recommendedList.Id;
			IconUrl = _recommendedList.IconUrl;
			// The date is the device's local current time at construction, not a value taken from
			// the list. The format drops the leading zero of the day, so day 5 of month 3 prints
			// as 5.03 followed by the four-digit year.
			DateString = string.Format("{0:d.MM.yyyy}",DateTime.Now);
			PurchaseCount = _recommendedList.PurchaseCount;
			Type = _recommendedList.Type;
		}

		public string Title { get; set; }
		public System.Guid Id { get; set; }
		public string IconUrl { get; set; }
		public string DateString { get; set; }
		public Nullable<int> PurchaseCount { get; set; }
		public Nullable<int> Type { get; set; }
	}
}
