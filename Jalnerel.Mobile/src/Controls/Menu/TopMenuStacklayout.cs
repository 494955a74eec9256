/*
 * A vertical stack with no spacing that builds one DetailImageCell per MenuModel whenever
 * ItemsSource is assigned.
 */
using System.Collections.ObjectModel;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Models;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Menu
{
    public class TopMenuStacklayout : StackLayout
    {
        public TopMenuStacklayout()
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
        /// Runs in propertyChanging, so it uses newValue before it is stored; null leaves the
        /// current children as they are. Each cell gets the model as its BindingContext, so
        /// bindings inside the cell read from the model. Only the avatar, index, visibility and
        /// height are set directly.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create<TopMenuStacklayout, ObservableCollection<MenuModel>>(p => p.ItemsSource,
            new ObservableCollection<MenuModel>(), propertyChanging: (bindable, value, newValue) =>
            {
                if (newValue is ObservableCollection<MenuModel>)
                {
                    var layout = (TopMenuStacklayout)bindable;
                    layout.Children.Clear();

                    foreach (var menuModel in (ObservableCollection<MenuModel>)newValue)
                    {
                        layout.Children.Add(new DetailImageCell()

                        {
                            Avatar = menuModel.ImgUrl,
                            Index = (int)menuModel.Menu,
                            IsVisible = menuModel.IsVisibleItem,
                            HeightRequest=50,
                            BindingContext = menuModel
                        });
                    }
                }
            });
    }
}
