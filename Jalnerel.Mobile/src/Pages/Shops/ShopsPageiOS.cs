/*
 * Builds the row template for a shop list, where each row is a cell holding a two-column grid with
 * the shop's address on the left and its distance text on the right. Colours, fonts, sizes and
 * padding are looked up by key through GetTemplateResource, so the page's own resources override
 * application-wide ones.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Jalnerel.Mobile.Controls;


namespace Jalnerel.Mobile.Pages.Shops
{
	public partial class ShopsPageiOS
	{
		internal DataTemplate LoadDataTemplate()
		{
			// The factory lambda runs for every cell the list creates, so each row gets fresh
			// views whose bindings resolve against the binding context the list gives that cell.
			return
				new DataTemplate(
					() =>
					{
						var todoViewCell = new TodoViewCell();
						var stackLayout = new StackLayout
						{
							HorizontalOptions = LayoutOptions.Fill,
							Orientation = StackOrientation.Horizontal,
						};
						var grid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
						// These explicit casts throw if a key holds a value of another type.
						grid.BackgroundColor = (Color)GetTemplateResource("BGWhite");
						grid.Padding = (Thickness)GetTemplateResource("Padding015");
						// The star column takes whatever width remains after the Auto column has
						// sized itself to the distance text.
						grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("*") });
						grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("Auto") });
						var label = new Label
						{
							FontFamily = (string)GetTemplateResource("MainFont"),
							FontSize = (double)GetTemplateResource("SmallFontSizeIOS"),
							HorizontalOptions = LayoutOptions.FillAndExpand,
							TextColor = (Color)GetTemplateResource("BlackTextColor"),
							VerticalOptions = LayoutOptions.CenterAndExpand,
						}
						;
						Grid.SetColumn(label, 0);
						label.SetBinding(Label.TextProperty, new Binding("AddressString"));
						grid.Children.Add(label);
						var label1 = new Label
						{
							FontFamily = (string)GetTemplateResource("MainFont"),
							FontSize = (double)GetTemplateResource("MediumFontSize"),
							TextColor = (Color)GetTemplateResource("ColorGray"),
							VerticalOptions = LayoutOptions.CenterAndExpand,
						}
						;
						Grid.SetColumn(label1, 1);
						label1.SetBinding(Label.TextProperty, new Binding("DistanceTypeString"));
						grid.Children.Add(label1);
						stackLayout.Children.Add(grid);
						todoViewCell.View = stackLayout;
						return todoViewCell;
					}
				)
				;
		}

		private object GetTemplateResource(string key)
		{
			object value;
			// A key missing from the page resources falls through to the application resources,
			// whose indexer throws if the key is absent there too.
			if (Resources != null && Resources.TryGetValue(key, out value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
