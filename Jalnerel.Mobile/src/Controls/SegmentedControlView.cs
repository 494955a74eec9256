/*
 * Rebuilds its buttons from scratch whenever SegmentsItens or TintColor changes, giving every
 * button the tint as text colour and an equal share of the row. A tap writes the button's position
 * to SelectedItem, which binds two-way. Changing SelectedItem itself neither rebuilds nor restyles
 * the buttons.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    /// <summary>
    /// A row of buttons, one per ';'-separated title in SegmentsItens; SelectedItem is the index
    /// of the tapped one.
    /// </summary>
    public class SegmentedControlView : StackLayout
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(SegmentedControlView), Color.Default,
                propertyChanged: (b, o, n) => ((SegmentedControlView)b).Build());

        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem), typeof(int), typeof(SegmentedControlView), 0, BindingMode.TwoWay);

        public static readonly BindableProperty SegmentsItensProperty =
            BindableProperty.Create(nameof(SegmentsItens), typeof(string), typeof(SegmentedControlView), null,
                propertyChanged: (b, o, n) => ((SegmentedControlView)b).Build());

        public SegmentedControlView()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public Color TintColor
        {
            get { return (Color)GetValue(TintColorProperty); }
            set { SetValue(TintColorProperty, value); }
        }

        public int SelectedItem
        {
            get { return (int)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public string SegmentsItens
        {
            get { return (string)GetValue(SegmentsItensProperty); }
            set { SetValue(SegmentsItensProperty, value); }
        }

        private void Build()
        {
            // Clearing first replaces every old button, because Build runs again on each change of
            // either property.
            Children.Clear();
            // Example: "Day;Week;Month" gives three buttons. Null or an empty string still gives
            // one blank button, because splitting an empty string yields one empty piece.
            var titles = (SegmentsItens ?? string.Empty).Split(';');
            for (var i = 0; i < titles.Length; i++)
            {
                // The copy gives each handler its own index. The loop variable is shared, so
                // capturing it directly would make every tap write titles.Length.
                var index = i;
                var button = new Button { Text = titles[i], TextColor = TintColor, HorizontalOptions = LayoutOptions.FillAndExpand };
                button.Clicked += (s, e) => SelectedItem = index;
                Children.Add(button);
            }
        }
    }
}
