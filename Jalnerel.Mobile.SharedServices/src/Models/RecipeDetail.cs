/*
 * Plain data holder for a recipe card: title, image, favorite flag, cooking time in whole minutes,
 * and id.
 */
using System;
using Jalnerel.Mobile.ViewModels;

namespace Jalnerel.Mobile.SharedServices.Models
{
    public class RecipeDetail
	{
		public RecipeDetail()
		{
		}

		public string Title { get; set; }
		public string ImageUrl { get; set; }
		public bool IsFavorite { get; set; }
		public int CookDurationMin { get; set; }
		public Guid Id { get; set; }
	}
}
