/*
 * Flat listing models: Product holds numeric Price, Discount and PriceDiscounted beside string
 * fields such as DiscountString and SumString, plus group name, external id and icon URL.
 */
using System;

namespace Jalnerel.Data.Models
{
    /// <summary>
    /// Тип используется для отображения списка товаров.
    /// </summary>
    public class Product
    {
        public Product() { }
        public string DiscountString { get; set; }
        public string SumString { get; set; }
        public string LikeString { get; set; }
        public string PeriodString { get; set; }
        public string Title { get; set; }
        public Guid Id { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
        public string ImgUrl { get; set; }
        public decimal Discount { get; set; }
        /// <summary>
        /// Stored on its own; nothing here computes it from Price and Discount or checks it against
        /// them.
        /// </summary>
        public decimal PriceDiscounted { get; set; }
        public string GroupName { get; set; }
        public string GroupExternalId { get; set; }
        public string GroupIconUrl { get; set; }
        public bool Perishable { get; set; }
    }

    /// <summary>
    /// Inherits every Product member unchanged, so it differs only as a distinct type.
    /// </summary>
    public class ProductGroup : Product
    {
        public ProductGroup() { }
    }
}
