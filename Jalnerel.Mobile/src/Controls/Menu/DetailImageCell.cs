using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Menu
{
    /// <summary>
    /// A menu row: the Avatar image and the Title of the MenuModel it is bound to. Index is the
    /// row's MenuType as an int.
    /// </summary>
    public class DetailImageCell : ContentView
    {
        private readonly Image _avatar;

        public DetailImageCell()
        {
            _avatar = new Image { HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center };
            var title = new Label { VerticalOptions = LayoutOptions.Center };
            title.SetBinding(Label.TextProperty, "Title");
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 16,
                Children = { _avatar, title }
            };
        }

        public string Avatar
        {
            get { return (_avatar.Source as FileImageSource)?.File; }
            set { _avatar.Source = value; }
        }

        public int Index { get; set; }
    }
}
