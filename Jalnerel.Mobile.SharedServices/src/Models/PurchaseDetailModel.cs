/*
 * Maps a purchase list contract into a detail model. It renames Name to Title and copies the id,
 * icon, purchase count, dates and unit.
 */
using System;
using Contracts.Customer;

namespace Jalnerel.Mobile.SharedServices.Models
{
	public class PurchaseDetailModel
	{
		public PurchaseDetailModel()
		{
		}

		public PurchaseDetailModel(PurchaseList _purchaseList)
		{
			Title = _purchaseList.Name;
			Id = _purchaseList.Id;
			IconUrl = _purchaseList.IconUrl;
			PurchaseCount = _purchaseList.PurchaseCount;
			DateCreated = _purchaseList.DateCreated;
			DateModified = _purchaseList.DateModified;
			OrgUnitId = _purchaseList.OrgUnitId;
		}

		public string Title { get; set; }
		public System.Guid Id { get; set; }
		public string IconUrl { get; set; }
		public Nullable<int> PurchaseCount { get; set; }
		public Nullable<System.DateTime> DateCreated { get; set; }
		public Nullable<System.DateTime> DateModified { get; set; }
		public Nullable<System.Guid> OrgUnitId { get; set; }
		/// <summary>
		/// Favorite is not read from the contract, so it stays false until a caller sets it.
		/// </summary>
		public bool Favorite { get; set; }
	}
}
