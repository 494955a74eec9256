/*
 * Carries one product's key, display text, icon link and three price figures as plain settable
 * properties, with no logic of its own.
 */
using System;
using Contracts.Shared.Interfaces;

namespace Contracts.Customer
{
    /// <summary>
    /// Product with its prices in a shop.
    /// </summary>
    public class Product : IBusinessEntity<Guid>
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        /// <summary>
        /// Price, Discount and PriceDiscounted are set independently, and nothing here derives one
        /// from another.
        /// </summary>
        public decimal Price { get; set; }
        public decimal Discount { get; set; }
        public decimal PriceDiscounted { get; set; }
    }
}
