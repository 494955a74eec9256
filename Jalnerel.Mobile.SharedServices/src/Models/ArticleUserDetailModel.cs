/*
 * Holds one line of a user's article list, with an optional discounted price and the text form of
 * that price.
 */
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
    public class ArticleUserDetailModel
	{
		public ArticleUserDetailModel()
		{
		}

		public int Number { get; set; }
		public string Title { get; set; }
		public int Count { get; set; }
		public Guid Id { get; set; }
		public Decimal? PriceDiscounted { get; set; }
		public string PriceDiscountedString
		{
			// When there is no price, this returns an empty string instead of 0.00, so no price
			// text is shown.
			get { return PriceDiscounted.HasValue ? PriceDiscounted.Value.ToString("0.00") + " грн." : string.Empty; }
		}

		public Guid ProductId { get; set; }
		public Guid PurchaseListId { get; set; }
		public decimal? Discount { get; set; }
	}
}
