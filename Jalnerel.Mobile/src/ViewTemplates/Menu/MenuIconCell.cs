using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.ViewTemlates.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewTemplates.Menu
{
    /// <summary>
    /// A side-menu row: the icon and title of a MenuModel. In the menu's header, IsBusy names the
    /// menu view model's property that holds the row's model.
    /// </summary>
    public class MenuIconCell : BaseContentView<object, MenuModel>
    {
        public MenuIconCell()
        {
            var image = new Image { HeightRequest = 24, WidthRequest = 24, VerticalOptions = LayoutOptions.Center };
            image.SetBinding(Image.SourceProperty, "ImgUrl");
            var title = new Label { VerticalOptions = LayoutOptions.Center };
            title.SetBinding(Label.TextProperty, "Title");
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(16, 12),
                Spacing = 16,
                Children = { image, title }
            };
        }
    }
}
