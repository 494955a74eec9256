/*
 * Builds the iOS shops page in code, with the filter toolbar item, the list, map and favorites
 * panels and the segmented control all bound to the view model by property name. The segmented
 * control writes SegmentItem two-way, which drives the panels' visibility triggers.
 */
using Jalnerel.Mobile.Behaviors;
using Jalnerel.Mobile.Controls;

using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Jalnerel.Mobile.Pages.Shops
{
	public partial class ShopsPageiOS : ShopPageiOSXaml
	{
		/// <summary>
		/// Assigned only at the end of InitializeComponent from same-named locals, so these stay
		/// null until it finishes.
		/// </summary>
		private ListView lvShopList;
		private ListView lvFavoriteShopList;
		private SegmentedControlView segmentControl;

		/// <summary>
		/// The three views share one grid cell; SegmentItem "0", "1" or "2" makes exactly one
		/// visible.
		/// </summary>
		private void InitializeComponent()
		{
			global::Xamarin.Forms.Internals.INameScope nameScope = new global::Xamarin.Forms.Internals.NameScope();
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, nameScope);
			var StackPadding = new Thickness(15, 0, 15, 0);
			var CViewPadding = new Thickness(0, 45, 0, 0);
			var resources = new ResourceDictionary();
			resources.Add("StackPadding", StackPadding);
			resources.Add("CViewPadding", CViewPadding);
			this.Resources = resources;

			var filterToolbarItem = new ToolbarItem();
			filterToolbarItem.SetBinding(MenuItem.CommandProperty, "FilterButtonCommand");
			var filterIcon = new OnPlatform<FileImageSource>();
			filterIcon.Android = "edit_profile_white.png";
			filterIcon.iOS = "edit_profile_white.png";
			filterToolbarItem.Icon = filterIcon;
			this.ToolbarItems.Add(filterToolbarItem);

			var Grid1 = new Grid();
			Grid1.VerticalOptions = LayoutOptions.FillAndExpand;
			Grid1.HorizontalOptions = LayoutOptions.FillAndExpand;

			var cViewList = new ContentView();
			cViewList.IsVisible = false;
			cViewList.Padding = (Thickness)GetStaticResource("CViewPadding");
			var DataTrigger2 = new DataTrigger(typeof(ContentView));
			DataTrigger2.Binding = new Binding("SegmentItem");
			DataTrigger2.Value = "0";
			var setter1 = new Setter() {
				Property = VisualElement.IsVisibleProperty,
				Value = true
			};
			DataTrigger2.Setters.Add(setter1);
			cViewList.Triggers.Add(DataTrigger2);
			var stackLv = new StackLayout();
			stackLv.VerticalOptions = LayoutOptions.FillAndExpand;
			var SplitLine1 = new BoxView();
			SplitLine1.Style = (Style)GetStaticResource("SplitLineStandart");
			SplitLine1.VerticalOptions = LayoutOptions.Start;
			SplitLine1.HorizontalOptions = LayoutOptions.FillAndExpand;
			stackLv.Children.Add(SplitLine1);
			var lvShopList = new ListView();
			Grid.SetRow(lvShopList, 0);
			lvShopList.Style = (Style)GetStaticResource("ListFixedStyleOne");
			lvShopList.HorizontalOptions = LayoutOptions.Fill;
			lvShopList.IsPullToRefreshEnabled = true;
			lvShopList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
			lvShopList.SetBinding(ListView.ItemsSourceProperty, "ShopList");
			lvShopList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
			lvShopList.SeparatorColor = (Color)GetStaticResource("ColorSeparatorStandart");
			lvShopList.BackgroundColor = (Color)GetStaticResource("BGWhite");
			lvShopList.ItemTemplate = LoadDataTemplate();
			stackLv.Children.Add(lvShopList);
			cViewList.Content = stackLv;
			Grid1.Children.Add(cViewList);

			var mapView = new global::Xamarin.Forms.Maps.Map();
			mapView.MapType = MapType.Street;
			mapView.IsShowingUser = true;
			mapView.HorizontalOptions = LayoutOptions.FillAndExpand;
			mapView.VerticalOptions = LayoutOptions.FillAndExpand;
			mapView.IsVisible = false;
			var DataTrigger3 = new DataTrigger(typeof(global::Xamarin.Forms.Maps.Map));
			DataTrigger3.Binding = new Binding("SegmentItem");
			DataTrigger3.Value = "1";
			var setter2 = new Setter() {
				Property = VisualElement.IsVisibleProperty,
				Value = true
			};
			DataTrigger3.Setters.Add(setter2);
			mapView.Triggers.Add(DataTrigger3);
			var behavior1 = new MapBehavior();
			behavior1.SetValue(MapBehavior.NeedRefreshProperty, false);
			behavior1.SetBinding(MapBehavior.ItemsSourceProperty, "MapItems");
			behavior1.SetBinding(MapBehavior.PointLocationProperty, "CurrentLocation");
			mapView.Behaviors.Add(behavior1);
			Grid1.Children.Add(mapView);

			var ContentMapView = new ContentView();
			ContentMapView.IsVisible = false;
			ContentMapView.BackgroundColor = (Color)GetStaticResource("BGWhite");
			ContentMapView.Padding = (Thickness)GetStaticResource("CViewPadding");
			var DataTrigger4 = new DataTrigger(typeof(ContentView));
			DataTrigger4.Binding = new Binding("SegmentItem");
			DataTrigger4.Value = "2";
			var setter3 = new Setter() {
				Property = VisualElement.IsVisibleProperty,
				Value = true
			};
			DataTrigger4.Setters.Add(setter3);
			ContentMapView.Triggers.Add(DataTrigger4);
			var stackPresetMap = new StackLayout();
			stackPresetMap.VerticalOptions = LayoutOptions.FillAndExpand;
			stackPresetMap.Spacing = (double)GetStaticResource("RowSpacingZero");
			stackPresetMap.BackgroundColor = (Color)GetStaticResource("ColorGrayLight");
			var SplitLineMap = new BoxView();
			SplitLineMap.Style = (Style)GetStaticResource("SplitLineStandart");
			SplitLineMap.VerticalOptions = LayoutOptions.Start;
			SplitLineMap.HorizontalOptions = LayoutOptions.FillAndExpand;
			stackPresetMap.Children.Add(SplitLineMap);
			var cViewFavoriteList = new ContentView();
			cViewFavoriteList.HeightRequest = 40.0;
			var lvFavoriteShopList = new ListView();
			Grid.SetRow(lvFavoriteShopList, 0);
			lvFavoriteShopList.Style = (Style)GetStaticResource("ListFixedStyleTwo");
			lvFavoriteShopList.HorizontalOptions = LayoutOptions.Fill;
			lvFavoriteShopList.IsPullToRefreshEnabled = true;
			lvFavoriteShopList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
			lvFavoriteShopList.SetBinding(ListView.ItemsSourceProperty, "FavoriteShopList");
			lvFavoriteShopList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
			lvFavoriteShopList.SeparatorColor = (Color)GetStaticResource("ColorSeparatorStandart");
			lvFavoriteShopList.BackgroundColor = (Color)GetStaticResource("BGWhite");
			lvFavoriteShopList.ItemTemplate = LoadDataTemplate();
			cViewFavoriteList.Content = lvFavoriteShopList;
			stackPresetMap.Children.Add(cViewFavoriteList);
			var buttonShowFavorite = new Button();
			buttonShowFavorite.SetBinding(Button.TextProperty, "TitleFavorite");
			buttonShowFavorite.SetBinding(VisualElement.IsVisibleProperty, "ShowFavorite");
			buttonShowFavorite.VerticalOptions = LayoutOptions.EndAndExpand;
			buttonShowFavorite.SetBinding(Button.CommandProperty, "AddFavorite");
			buttonShowFavorite.Style = (Style)GetStaticResource("ButtonDarkGreeniOS");
			stackPresetMap.Children.Add(buttonShowFavorite);
			ContentMapView.Content = stackPresetMap;
			Grid1.Children.Add(ContentMapView);

			var segmentControl = new SegmentedControlView();
			segmentControl.VerticalOptions = LayoutOptions.Start;
			segmentControl.Margin = new Thickness(8.0);
			segmentControl.WidthRequest = 180.0;
			segmentControl.HeightRequest = 30.0;
			segmentControl.SetValue(SegmentedControlView.TintColorProperty, global::Jalnerel.Mobile.Constants.Colors.LightGreen);
			segmentControl.SetBinding(SegmentedControlView.SelectedItemProperty, "SegmentItem", BindingMode.TwoWay);
			segmentControl.SetBinding(SegmentedControlView.SegmentsItensProperty, "SegmentList", BindingMode.TwoWay);
			Grid1.Children.Add(segmentControl);
			this.Content = Grid1;

			nameScope.RegisterName("lvShopList", lvShopList);
			nameScope.RegisterName("lvFavoriteShopList", lvFavoriteShopList);
			nameScope.RegisterName("segmentControl", segmentControl);
			this.lvShopList = lvShopList;
			this.lvFavoriteShopList = lvFavoriteShopList;
			this.segmentControl = segmentControl;
		}

		/// <summary>
		/// Looks in the page's own dictionary first, then falls back to the application's
		/// resources, which throw on a missing key.
		/// </summary>
		private object GetStaticResource(string key)
		{
			object value;
			// The page dictionary holds only the two paddings, so keys like BGWhite resolve from
			// the application. This only works because Resources is set before the first lookup.
			if (this.Resources != null && this.Resources.TryGetValue(key, out value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
