/*
 * Builds the header in code: a 48-unit image beside a bold title over a description, bound by name
 * to ImgUrl, Title and Description of the binding context; a context lacking one leaves that view
 * empty.
 */
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    /// <summary>
    /// The side menu's header: the photo, title and description of its MenuModel.
    /// </summary>
    public class MenuHeaderCellTemplate : ContentView
    {
        public MenuHeaderCellTemplate()
        {
            var image = new Image { HeightRequest = 48, WidthRequest = 48, VerticalOptions = LayoutOptions.Center };
            image.SetBinding(Image.SourceProperty, "ImgUrl");
            var title = new Label { FontAttributes = FontAttributes.Bold };
            title.SetBinding(Label.TextProperty, "Title");
            var description = new Label();
            description.SetBinding(Label.TextProperty, "Description");
            // The inner stack has no spacing, keeping title and description together, centred
            // beside the image.
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(16),
                Spacing = 16,
                Children = { image, new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center, Children = { title, description } } }
            };
        }
    }
}
