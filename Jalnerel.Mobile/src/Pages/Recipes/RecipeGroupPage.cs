/*
 * Content page exposing two bindable properties: a recipe group id that defaults to Guid.Empty and
 * a group color that defaults to blue. Each property has a typed wrapper over GetValue and
 * SetValue.
 */
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Pages.Recipes
{
	public class RecipeGroupPage : ContentPage
	{
		/// <summary>
		/// The propertyChanged callback writes the new value back through the setter, which stores
		/// the value the property already holds.
		/// </summary>
		public static readonly BindableProperty RecipeGroupIdProperty =
			BindableProperty.Create<RecipeGroupPage, Guid>(p => p.RecipeGroupId, Guid.Empty, propertyChanged: (bindable, value, newValue) =>
				((RecipeGroupPage)bindable).RecipeGroupId = newValue);

		public Guid RecipeGroupId
		{
			get { return (Guid)GetValue(RecipeGroupIdProperty); }
			set { SetValue(RecipeGroupIdProperty, value); }
		}

		public static readonly BindableProperty GroupColorProperty =
			BindableProperty.Create<RecipeGroupPage, Color>(p => p.GroupColor, Color.Blue, propertyChanged: (bindable, value, newValue) =>
				((RecipeGroupPage)bindable).GroupColor = newValue);

		public Color GroupColor
		{
			get { return (Color)GetValue(GroupColorProperty); }
			set { SetValue(GroupColorProperty, value); }
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
		}
	}
}
