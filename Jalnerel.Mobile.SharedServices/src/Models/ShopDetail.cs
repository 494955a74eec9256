/*
 * Serializable shop record that implements ILocationViewModel. It carries display text, distance,
 * optional coordinates and a region.
 */
using System;
using Contracts.Shared;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.SharedServices.Models
{
	[Serializable]
    public class ShopDetail : ILocationViewModel
	{
		public ShopDetail()
		{
		}

		public string Title { get; set; }
		public double Distance { get; set; }
		public string DistanceTypeString { get; set; }
		public string AddressString { get; set; }
		public string Description { get; set; }
		public string Stations { get; set; }
		public string Phone { get; set; }
		public string Work { get; set; }
		public string Payment { get; set; }
        /// <summary>
        /// Both coordinates are nullable, so a shop can exist without a position.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// AverageRate and Command have internal setters, so only code in this assembly can assign
        /// them; other code can only read them.
        /// </summary>
        public decimal? AverageRate { get; internal set; }
        public Guid? RegionId { get; set; }
        public Action Command { get; internal set; }
	}
}
