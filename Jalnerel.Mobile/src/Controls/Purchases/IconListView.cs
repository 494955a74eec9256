/*
 * A horizontal scroller of image toggles that keeps at most one image selected and reports it
 * through SelectedItem. Setting ItemsSource clears the layout and _imageChangedCollection. It then
 * calls CreateImageControl for each IconItem, which registers an ImageChanged with a shared
 * selection command. When an image reports itself selected, the command sets SelectedItem to that
 * image's DefaultImage and deselects the rest. Setting SelectedItem from outside does the reverse
 * lookup by DefaultImage, so DefaultImage acts as each item's key.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Jalnerel.Mobile.Controls.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Purchases
{
    public class IconListView : ScrollView
    {
        private readonly StackLayout _stackLayout;
        /// <summary>
        /// Tracks every ImageChanged created for the current ItemsSource, both for lookup by
        /// SelectedItem and for deselecting the others.
        /// </summary>
        private readonly ObservableCollection<ImageChanged> _imageChangedCollection;
        /// <summary>
        /// A null or empty value is ignored. Otherwise the first image whose DefaultImage equals
        /// the value is marked selected; if nothing matches, nothing changes.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create<IconListView, string>(p => p.SelectedItem,
            defaultValue: string.Empty,
            propertyChanged: (bindable, value, newValue) =>
            {
                if (!string.IsNullOrEmpty(newValue))
                {
                    var obj = bindable as IconListView;

                    var foundItem = obj._imageChangedCollection.FirstOrDefault(o => o.DefaultImage.Equals(newValue));
                    if (foundItem != null)
                    {
                        foundItem.Selected = true;
                    }
                }
            });

        /// <summary>
        /// Runs in propertyChanging with newValue, before the property is stored. A null value
        /// fails the type check and keeps the current images.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create<IconListView, ObservableCollection<IconItem>>(p => p.ItemsSource,
            new ObservableCollection<IconItem>(), propertyChanging: (bindable, value, newValue) =>
            {
                if (newValue is ObservableCollection<IconItem>)
                {
                    var view = (IconListView)bindable;
                    view._stackLayout.Children.Clear();
                    view._imageChangedCollection.Clear();

                    foreach (var viewModel in (ObservableCollection<IconItem>)newValue)
                    {
                        view._stackLayout.Children.Add(view.CreateImageControl(viewModel));
                    }
                }
            });

        public IconListView()
        {
            // Created in the constructor because both property callbacks use this collection and
            // the layout.
            _imageChangedCollection = new ObservableCollection<ImageChanged>();
            Orientation = ScrollOrientation.Horizontal;
            _stackLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            Content = _stackLayout;
        }

        public string SelectedItem
        {
            set { SetValue(SelectedItemProperty, value); }
            get { return (string)GetValue(SelectedItemProperty); }
        }

        public ObservableCollection<IconItem> ItemsSource
        {
            set { SetValue(ItemsSourceProperty, value); }
            get { return (ObservableCollection<IconItem>)GetValue(ItemsSourceProperty); }
        }

        StackLayout CreateImageControl(IconItem value)
        {
            // The command parameter is the ImageChanged that raised it; a call with Selected false
            // does nothing.
            var command = new Command((object sender) =>
            {
                var selectedImage = (ImageChanged)sender;
                if (selectedImage.Selected)
                {
                    SelectedItem = selectedImage.DefaultImage;

                    // Clears Selected on every other registered image, so only the one just chosen
                    // stays selected.
                    foreach (var image in _imageChangedCollection.Where(o => !o.Equals(selectedImage)))
                    {
                        image.Selected = false;
                    }
                }
            });

            var item = new ImageChanged
            {
                DefaultImage = value.DefaultImage,
                SelectedImage = value.SelectedImage,
                Selecting = command,
            };

            _imageChangedCollection.Add(item);

            // Wraps the image in a stack with 5 padding to space neighbouring icons apart.
            return new StackLayout
            {
                Padding = 5,
                Children = { item }
            };
        }
    }
}
