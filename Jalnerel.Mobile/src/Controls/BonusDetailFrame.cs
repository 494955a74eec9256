/*
 * A Grid that draws a list of bonus items as rows on top of a background image, with a second
 * image in the row below. Assigning a non-null collection to ItemsSource runs the property-changed
 * callback, which clears the inner vertical stack and adds one row grid per item, built by
 * createGrid. Rows are rebuilt only when the property itself is set. The callback does not
 * subscribe to the collection's change events, so later adds or removes on the same collection are
 * not shown.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Jalnerel.Mobile.SharedServices;

namespace Jalnerel.Mobile.Controls
{
    public class BonusDetailFrame 
        : Grid
    {
        /// <summary>
        /// The last argument is the property-changed callback. It turns each BonusModel into a
        /// visual row under _stackLayout.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create<BonusDetailFrame, ObservableCollection<BonusModel>>(
                p => p.ItemsSource,
                new ObservableCollection<BonusModel>(),
                BindingMode.OneWay,
                null,
                null,
                (bindable, oldValue, newValue) =>
                {
                    // A null value leaves the rows from the previous collection in place.
                    if (null != newValue)
                    {
                        var control = (BonusDetailFrame)bindable;
                        // Clearing first keeps a reassignment from stacking the new rows under the
                        // old ones.
                        control._stackLayout.Children.Clear();
                        foreach (var item in newValue)
                            control._stackLayout.Children.Add(control.createGrid(item));
                    }
                });

        public ObservableCollection<BonusModel> ItemsSource
        {
            get { return GetValue(ItemsSourceProperty) as ObservableCollection<BonusModel>; }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Holds the item rows. It is created in the constructor, so it exists before any
        /// ItemsSource change can reach the callback.
        /// </summary>
        readonly StackLayout _stackLayout;

        public BonusDetailFrame()
        {
            _stackLayout = new StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(25, 25, 25, 0)

            };

            // Two auto-height rows: row 0 holds the background with the item list over it, and row
            // 1 holds the bottom image.
            this.RowDefinitions = new RowDefinitionCollection
                 {
                      new RowDefinition{ Height = GridLength.Auto },
                      new RowDefinition{ Height = GridLength.Auto },
                 };
            this.RowSpacing = 0;
            // The image and _stackLayout share cell (0,0). The image is added first, so the stack
            // is drawn over it and the image stretches to the stack's height.
            Children.Add(new Image
            {
                Source = "chequeback12.png",
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            }, 0, 0);


            Children.Add(_stackLayout, 0, 0);
            Children.Add(new Image
            {
                Source = "chequeback2.png",
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            }, 0, 1);

        }

        /// <summary>
        /// Lays out one item in five columns and two rows. Column 0 holds the item number followed
        /// by a dot. Column 1 holds the product name with the rule name beneath it. Column 4 holds
        /// the Debet value. Columns 2 and 3 stay empty and auto-sized, so the star column takes the
        /// spare width and pushes the Debet to the right edge.
        /// </summary>
        Grid createGrid(BonusModel chequeItemModel)
        {
            var grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                 {
                      new ColumnDefinition{ Width = GridLength.Auto },
                      new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
                      new ColumnDefinition{ Width = GridLength.Auto },
                      new ColumnDefinition{ Width = GridLength.Auto },
                      new ColumnDefinition{ Width = GridLength.Auto }
                 },
                RowDefinitions = new RowDefinitionCollection
                 {
                      new RowDefinition{ Height = GridLength.Auto },
                      new RowDefinition{ Height = GridLength.Auto }
                 },
            };
            grid.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(0, 0, 3, 0),
                Children = 
                {
                    new Label
                    {
                        FontSize = 14,
                        Text = chequeItemModel.NumberInCheque.ToString(),
                        VerticalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex("BDBDBD"),
                    },

                    new Label
                    {
                        FontSize = 14,
                        Text = "." ,
                        VerticalOptions = LayoutOptions.Start,
                        TextColor = Color.FromHex("BDBDBD"),
                    }
                }
            }, 0, 0);


            grid.Children.Add(new Label
            {
                FontSize = 14,
                Text = chequeItemModel.ChequeItemProductName,
                TextColor = Color.Black,

            }, 1, 0);

              grid.Children.Add(new Label
            {
                FontSize = 14,
                Text = chequeItemModel.RuleName,
                TextColor = Color.Gray,
            }, 1, 1);

            // Debet uses its default ToString, so its format follows the current culture.
            grid.Children.Add(new Label
            {
                FontSize = 14,
                Text = chequeItemModel.Debet.ToString(),
                TextColor = Color.Black,
            }, 4, 0);

            return grid;
        }

    }
}
