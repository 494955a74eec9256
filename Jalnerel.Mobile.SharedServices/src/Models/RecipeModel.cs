/*
 * Plain data holder for a recipe entry with its active period, icon, colour and favorite flag.
 * Unlike RecipeDetail, it keeps the cooking time as text, so no number conversion happens here.
 */
using Contracts.Customer;
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
    public class RecipeModel
	{
		public RecipeModel()
		{

		}

		public bool IsFavorite { get; set; }
		public string CookDurationMin { get; set; }
		public Guid Id { get; set; }
		public bool IsActive { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public string IconUrl { get; set; }
		public string Color { get; set; }
	}
}
