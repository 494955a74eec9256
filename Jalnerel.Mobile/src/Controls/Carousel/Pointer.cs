/*
 * Shows a horizontal row of dot images that marks one selected item, such as the current page of a
 * carousel. Setting PointerCount rebuilds the row as gray dots and then reapplies the current
 * SelectedIndex. Setting SelectedIndex only recolours the dots already in the row, so the two
 * properties can be set in either order.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Carousel
{
    public class Pointer : StackLayout
    {
        /// <summary>
        /// This runs in propertyChanging, before the new count is stored, so it reads newValue. A
        /// zero or negative count leaves the row empty. Rebuilding drops the highlight, so
        /// Selecting is called afterwards to restore it.
        /// </summary>
        public static readonly BindableProperty PointerCountProperty = BindableProperty.Create<Pointer, int>(p => p.PointerCount, -1, propertyChanging: (bindable, oldValue, newValue) =>
        {
            Pointer xbindable = (Pointer)bindable;
            xbindable.Children.Clear();

            for (int i = 0; i < newValue; i++)
            {
                xbindable.CreateImage();
            }

            xbindable.Selecting(xbindable.SelectedIndex);
        });

        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create<Pointer, int>(p => p.SelectedIndex, -1, propertyChanging: (bindable, oldValue, newValue) =>
        {
            Pointer xbindable = (Pointer)bindable;
            // SelectedIndex still holds the old value at this point, so newValue is passed in
            // directly.
            xbindable.Selecting(newValue);
        });

        public int PointerCount
        {
            get { return (int)GetValue(PointerCountProperty); }
            set { SetValue(PointerCountProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public Pointer()
        {
            HorizontalOptions = LayoutOptions.Center;
            Orientation = StackOrientation.Horizontal;
            VerticalOptions = LayoutOptions.Center;
            Spacing = 8;
            HeightRequest = 32;
        }

        private void CreateImage()
        {
            Image iPointer = new Image { Source = "ic_dot_gray.png" };
            Children.Add(iPointer);
        }

        /// <summary>
        /// Colours the dot at selected green and all others gray. For example, three dots with
        /// selected 1 give gray, green, gray. An index outside 0..Count-1 leaves every dot gray.
        /// The cast relies on each child being an Image, as CreateImage adds.
        /// </summary>
        private void Selecting(int selected)
        {
            if (Children.Count != 0)
            {
                for (int index = 0; index < Children.Count; index++)
                {
                    ((Image)Children[index]).Source = (index == selected) ? "ic_dot_green.png" : "ic_dot_gray.png";
                }
            }
        }
    }
}
