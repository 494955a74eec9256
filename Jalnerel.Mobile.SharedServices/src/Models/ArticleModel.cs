/*
 * Maps a customer Product contract onto an article display model. It copies the price and discount
 * fields and exposes the discounted price as text.
 */
using System;
using Contracts.Customer;

namespace Jalnerel.Mobile.SharedServices.Models
{
    public class ArticleModel
	{
		public ArticleModel()
		{
		}

		public ArticleModel(Contracts.Customer.Product _product)
		{
			Description = _product.Description;
			Discount = _product.Discount;
			IconUrl = _product.IconUrl;
			Id = _product.Id;
			Name = _product.Name;
			Price = _product.Price;
			PriceDiscounted = _product.PriceDiscounted;
		}

		public string Name { get; set; }
		public Guid Id { get; set; }
		public string Description { get; set; }
		public decimal Price { get; set; }
		public string IconUrl { get; set; }
		public decimal Discount { get; set; }
		public decimal PriceDiscounted { get; set; }
		public string PriceDiscountedString
		{ 
			// The string is built on every read with two decimals in the current culture plus the
			// currency suffix, so a price of 19.9 shows as 19.90.
			get { return PriceDiscounted.ToString("0.00")+" грн."; }
		}
	}
}
