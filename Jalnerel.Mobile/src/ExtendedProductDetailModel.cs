/*
 * Wraps a catalog product with the counting and purchase-list state that IProductCounter needs, so
 * controls such as AddToList can bind to it. One constructor starts from a plain Product with zero
 * counts, no list ids and hidden visibility; the other copies another wrapper and carries its
 * counts and ids over.
 */
using System;
using Jalnerel.Data.Models;


namespace Jalnerel.Mobile
{
    public class ExtendedProductDetailModel : Jalnerel.Data.Models.Product, IProductCounter
    {
        public ExtendedProductDetailModel(Jalnerel.Data.Models.Product baseItem)
        {
            Description = baseItem.Description;
            Discount = baseItem.Discount;
            DiscountString = baseItem.DiscountString;
            GroupExternalId = baseItem.GroupExternalId;
            GroupIconUrl = baseItem.GroupIconUrl;
            GroupName = baseItem.GroupName;
            ImgUrl = baseItem.ImgUrl;
            Id = baseItem.Id;
            LikeString = baseItem.LikeString;
            Title = baseItem.Title;
            PeriodString = baseItem.PeriodString;
            Price = baseItem.Price;
            PriceDiscounted = baseItem.PriceDiscounted;
            // SumString must not be null here, since it is upper-cased during the copy.
            SumString = baseItem.SumString.ToUpper();
            Perishable = baseItem.Perishable;
            Count = 0;
            StartCount = 0;
            PurchareId = null;
            ProductPurchareId = null;
            IsVisible = false;
        }

        public ExtendedProductDetailModel(ExtendedProductDetailModel Item)
        {
            Description = Item.Description;
            Discount = Item.Discount;
            DiscountString = Item.DiscountString;
            GroupExternalId = Item.GroupExternalId;
            GroupIconUrl = Item.GroupIconUrl;
            GroupName = Item.GroupName;
            ImgUrl = Item.ImgUrl;
            Id = Item.Id;
            LikeString = Item.LikeString;
            Title = Item.Title;
            // Unlike the Product constructor, this one also upper-cases PeriodString, so that
            // value must be non-null as well.
            PeriodString = Item.PeriodString.ToUpper();
            Price = Item.Price;
            PriceDiscounted = Item.PriceDiscounted;
            SumString = Item.SumString.ToUpper();
            Perishable = Item.Perishable;
            Count = Item.Count;
            // StartCount takes the source's current Count, not its StartCount, so the copy treats
            // the count at copy time as its baseline. Example: a source with Count 3 and
            // StartCount 1 gives a copy with Count 3 and StartCount 3.
            StartCount = Item.Count;
            PurchareId = Item.PurchareId;
            ProductPurchareId = Item.ProductPurchareId;
            IsVisible = Item.IsVisible;
        }
        #region ModelProperties
        public Int32 Count { get; set; }
        public Int32 StartCount { get; set; }
        public Nullable<System.Guid> PurchareId { get; set; }
        public Nullable<System.Guid> ProductPurchareId { get; set; }
        public Boolean IsVisible { get; set; }
        #endregion ModelProperties



        #region Interface Implementation
        /// <summary>
        /// Explicit, so the interface's Id reads and writes the inherited Product.Id.
        /// </summary>
        Guid IProductCounter.Id
        {
            get { return base.Id; }
            set { base.Id = value; }
        }

        public System.Guid PurchaseListId
        {
            // Requires PurchareId to hold a value; after the Product constructor it is null, and
            // reading this then throws InvalidOperationException.
            get { return PurchareId.Value; }
            set { PurchareId = value; }
        }
        #endregion
    }
}
