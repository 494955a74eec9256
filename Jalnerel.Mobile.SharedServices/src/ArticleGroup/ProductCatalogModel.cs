/*
 * Turns a ProductCatalog contract into a display model by copying its id, name, icon, active flag,
 * description and dates. It also builds a Period caption from the start and end dates in the
 * current UI language. The mapping constructor does not set Region or ArticleType, so they keep
 * their defaults.
 */
using System.Globalization;
using Contracts.Customer;
using Jalnerel.Mobile.SharedServices.Product;

namespace Jalnerel.Mobile.SharedServices.ArticleGroup
{
    public class ProductCatalogModel : IProductCatalogModel
	{
		public ProductCatalogModel()
		{

		}

		public ProductCatalogModel(ProductCatalog productCatalog)
		{
			Title = productCatalog.Name;

			// Only the two-letter code ru selects the Russian caption. Every other UI language
			// gets the Ukrainian one, including languages that have no caption of their own. Both
			// dates show as day.month, so a range prints as 01.03 - 15.03.
			if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru")
				Period = string.Format("Действует с {0:dd.MM} - {1:dd.MM}", productCatalog.StartDate, productCatalog.EndDate);
			else
				Period = string.Format("Діє з {0:dd.MM} - {1:dd.MM}", productCatalog.StartDate, productCatalog.EndDate);

			Id = productCatalog.Id;
			IconUrl = productCatalog.IconUrl;
			IsActive = productCatalog.IsActive;
			Name = productCatalog.Name;
			Description = productCatalog.Description;
			StartDate = productCatalog.StartDate;
			EndDate = productCatalog.EndDate;
		}

		public string Title { get; set; }
		public string Period { get; set; }
		public int ArticleType { get; set; }
		public System.Guid Id { get; set; }
		public string IconUrl { get; set; }
		public bool IsActive { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public System.DateTime StartDate { get; set; }
		public System.DateTime EndDate { get; set; }
		public string Region { get; set; }
	}
}
