/*
 * Data holder for one recipe group: its id, name, icon URL, active flag, start and end dates,
 * display color and the list of its RecipeExt items.
 */
using System;
using System.Collections.Generic;

namespace Jalnerel.Mobile {
    public class RecipeGroup
    {
		public DateTime EndDate { get; set; }
		public string IconUrl { get; set; }
		public Guid Id { get; set; }
		public bool IsActive { get; set; }
		public string Name { get; set; }
		public DateTime StartDate { get; set; }
		public Xamarin.Forms.Color GroupColor { get; set;}
		public List<RecipeExt> RecipeList { get; set; }
    }
}
