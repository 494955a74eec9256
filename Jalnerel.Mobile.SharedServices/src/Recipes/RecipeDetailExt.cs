/*
 * Wraps a data-layer Product for display in a recipe view. It renames Title to Name and ImgUrl to
 * IconUrl, copies the price, discount and group fields, and attaches a command for the view.
 */
using Jalnerel.Data.Models;
using System;
using System.Windows.Input;

namespace Jalnerel.Mobile.SharedServices.Recipes
{
    public class RecipeDetailExt
    {
        public RecipeDetailExt() { }

        public RecipeDetailExt(Jalnerel.Data.Models.Product productDetailModel, ICommand command)
        {
            Name = productDetailModel.Title;
            Id = productDetailModel.Id;
            Description = productDetailModel.Description;
            Price = productDetailModel.Price;
            IconUrl = productDetailModel.ImgUrl;
            Discount = productDetailModel.Discount;
            PriceDiscounted = productDetailModel.PriceDiscounted;
            GroupName = productDetailModel.GroupName;
            GroupExternalId = productDetailModel.GroupExternalId;
            GroupIconUrl = productDetailModel.GroupIconUrl;
            // TabCommand has a private setter, so only this constructor assigns it, storing the
            // command as given, null included. The parameterless constructor leaves it null.
            TabCommand = command;
        }

        public string Name { get; set; }
        public Guid Id { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
        public string IconUrl { get; set; }
        public decimal Discount { get; set; }
        public decimal PriceDiscounted { get; set; }
        public string GroupName { get; set; }
        public string GroupExternalId { get; set; }
        public string GroupIconUrl { get; set; }
        public ICommand TabCommand { get; private set; }
    }
}
