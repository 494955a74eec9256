/*
 * A vertical stack with no spacing that builds one OfficeButton per MenuModel whenever ItemsSource
 * is assigned.
 */
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Interfaces;
using Jalnerel.Mobile.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Menu
{
    public class MenuStacklayout: StackLayout
    {
        public MenuStacklayout()
        {
            Orientation = StackOrientation.Vertical;
            Spacing = 0;
        }

        public ObservableCollection<MenuModel> ItemsSource
        {
            set { SetValue(ItemsSourceProperty, value); }
            get { return (ObservableCollection<MenuModel>)GetValue(ItemsSourceProperty); }
        }

        /// <summary>
        /// The rebuild runs in propertyChanging, before the new value is stored, so it reads
        /// newValue directly. A null value fails the type check and leaves the old buttons in
        /// place. Otherwise all children are removed and each model becomes a light green, 50-high
        /// button. The button takes the model's title, image and visibility, and its Index is the
        /// numeric value of Menu.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create<MenuStacklayout, ObservableCollection<MenuModel>>(p => p.ItemsSource,
            new ObservableCollection<MenuModel>(), propertyChanging: (bindable, value, newValue) =>
            {
                if (newValue is ObservableCollection<MenuModel>)
                {
                    var layout = (MenuStacklayout)bindable;
                    layout.Children.Clear();

                    foreach (var menuModel in (ObservableCollection<MenuModel>)newValue)
                    {
                        layout.Children.Add(new OfficeButton
                        {
                            Title = menuModel.Title,
                            BackgroundColor = Colors.LightGreen,
                            ImageSource = menuModel.ImgUrl,
                            Index = (int) menuModel.Menu,
                            TitleColor = Color.White,
                            IsVisible = menuModel.IsVisibleItem,
                            HeightRequest = 50
                        });
                    }
                }
            });
    }
}
