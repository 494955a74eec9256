/*
 * A fixed banner grid: a semi-transparent light green bar, 75 high, pushed to the bottom, with an
 * icon column and a text column.
 */
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Controls.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.PersonalDiscount
{
    public class MessageGrid: Grid
    {
        public MessageGrid()
        {
            BackgroundColor = Colors.LightGreen;
            HeightRequest = 75;
            Opacity = 0.75;
            Padding = new Thickness(15, 0, 15, 0);
            VerticalOptions = LayoutOptions.EndAndExpand;

            // The first column sizes to its content. On iOS, where no icon is added, it takes no
            // width and the text fills the row.
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition{ Width = GridLength.Auto},
                new ColumnDefinition{Width = new GridLength(1, GridUnitType.Star)},
            };

            // Outside iOS, a 35 by 35 percent icon goes in column 0.
            if (Device.OS != TargetPlatform.iOS)
            {
                Children.Add(new LSImage
                {
                    HeightRequest = 35,
                    Source = "ic_percent.png",
                    WidthRequest = 35
                }, 0, 0);
            }

            // The message label sits in column 1, centered both ways, with white text.
            Children.Add(new StackLayout
            {
                Padding = new Thickness(15, 0, 15, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children =
                {
                    new Label
                    {
                        Text = "Совершите покупки на сумму 10000 р. и увеличьте скидку по своей карте до 5 %",
                        TextColor = Color.White,
                        VerticalTextAlignment = TextAlignment.Center,
                        HorizontalTextAlignment = TextAlignment.Center

                    }
                }
            }, 1, 0);
        }
    }
}
