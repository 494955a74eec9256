/*
 * Code-behind for a recipes page. It exposes a recipe group id and a group color as bindable
 * properties, which default to Guid.Empty and blue, and it clears the list selection after each
 * tap.
 */
using System;

using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.New {
    public partial class RecipesPage : ContentPage
    {
		public static readonly BindableProperty RecipeGroupIdProperty = BindableProperty.Create<RecipesPage, Guid>(
			p => p.RecipeGroupId, Guid.Empty,
			propertyChanged: (bindable, value, newValue) =>
			{
				var ctrl = (RecipesPage)bindable;
				ctrl.RecipeGroupId = newValue;

			});

		public static readonly BindableProperty GroupColorProperty = BindableProperty.Create<RecipesPage, Color>(
			p => p.GroupColor, Color.Blue,
			propertyChanged: (bindable, value, newValue) =>
			{
				var ctrl = (RecipesPage)bindable;
				ctrl.GroupColor = newValue;

			});

		public RecipesPage()
			{        
				InitializeComponent();
				this.Title = "ff";
			}

		public Guid RecipeGroupId 
		{
			get { return (Guid)GetValue(RecipeGroupIdProperty); }
			set { SetValue(RecipeGroupIdProperty, value); }
		}

		public Color GroupColor
		{
			get { return (Color)GetValue(GroupColorProperty); }
			set { SetValue(GroupColorProperty, value); }
		}

		/// <summary>
		/// Setting SelectedItem back to null right after a tap leaves no row shown as selected.
		/// </summary>
		void Handle_ItemTapped (object sender, ItemTappedEventArgs e)
		{
			RecipeList.SelectedItem = null;
		}
	}
}
