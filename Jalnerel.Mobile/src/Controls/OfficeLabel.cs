/*
 * Builds a row of three inner views. ImageSource and Text are bindable, and their change callbacks
 * push each new value into the image or the value label. Title is a plain property that writes
 * straight to its label.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    /// <summary>
    /// An info row of the office: icon, title, and the value (Text) at the right.
    /// </summary>
    public class OfficeLabel : ContentView
    {
        private readonly Image _image;
        private readonly Label _title;
        private readonly Label _text;

        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create<OfficeLabel, string>(p => p.ImageSource, string.Empty, BindingMode.OneWay, null, (bindable, value, newValue) =>
            {
                ((OfficeLabel)bindable)._image.Source = newValue;
            });

        /// <summary>
        /// As with ImageSource, the callback runs only on a change. The value label stays blank
        /// until Text is first set to something other than the empty default.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create<OfficeLabel, string>(p => p.Text, string.Empty, BindingMode.OneWay, null, (bindable, value, newValue) =>
            {
                ((OfficeLabel)bindable)._text.Text = newValue;
            });

        public OfficeLabel()
        {
            _image = new Image { HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center };
            // The title expands over the free width, which pushes the value label, laid out at
            // End, against the right edge.
            _title = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
            _text = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.End };
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 16,
                Children = { _image, _title, _text }
            };
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string ImageSource
        {
            get { return (string)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
