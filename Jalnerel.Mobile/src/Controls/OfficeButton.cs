/*
 * Lays out a 24-unit icon beside a title label. ImageSource, Index and TabCommand are bindable
 * properties. Title and TitleColor are plain properties that write straight through to the inner
 * label. A tap recognizer on the whole view reads Index and TabCommand at tap time, so rebinding
 * either takes effect on the next tap.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    /// <summary>
    /// A menu row of the office: icon and title. A tap runs TabCommand with Index as its
    /// parameter, so one command serves every row.
    /// </summary>
    public class OfficeButton : ContentView
    {
        private readonly Image _image;
        private readonly Label _title;

        /// <summary>
        /// The change callback copies the new file name into the image, and the string converts to
        /// an image source implicitly. The callback fires only on a change, so the empty default
        /// leaves the image without a source.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create<OfficeButton, string>(p => p.ImageSource, string.Empty, BindingMode.OneWay, null, (bindable, value, newValue) =>
            {
                ((OfficeButton)bindable)._image.Source = newValue;
            });

        public static readonly BindableProperty IndexProperty =
            BindableProperty.Create<OfficeButton, int>(p => p.Index, 0);

        public static readonly BindableProperty TabCommandProperty =
            BindableProperty.Create<OfficeButton, ICommand>(p => p.TabCommand, null);

        public OfficeButton()
        {
            _image = new Image { HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center };
            // FillAndExpand lets the title take the width left over after the icon.
            _title = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 16,
                Children = { _image, _title }
            };

            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) =>
            {
                // Example: with Index 2, the tap calls CanExecute(2) and, if it returns true,
                // Execute(2). With no command bound, nothing happens.
                if (TabCommand != null && TabCommand.CanExecute(Index))
                    TabCommand.Execute(Index);
            };
            GestureRecognizers.Add(tap);
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public Color TitleColor
        {
            get { return _title.TextColor; }
            set { _title.TextColor = value; }
        }

        public string ImageSource
        {
            get { return (string)GetValue(ImageSourceProperty); }
            set { SetValue(ImageSourceProperty, value); }
        }

        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        public ICommand TabCommand
        {
            get { return (ICommand)GetValue(TabCommandProperty); }
            set { SetValue(TabCommandProperty, value); }
        }
    }
}
