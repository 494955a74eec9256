/*
 * Shows a 44-by-44 tappable toggle made of two images stacked in the same grid cell. The selected
 * image sits over the default one and stays hidden until Selected is true. Bindable properties
 * feed the image sources and the overlay's visibility through their change callbacks. A tap only
 * ever moves the control from unselected to selected and then runs the Selecting command. Going
 * back to unselected needs Selected to be set from code or a binding.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Purchases
{
    public class ImageChanged : Grid
    {
        private readonly Image _defaultImage;
        private readonly Image _selectedImage;

        /// <summary>
        /// Defaults to a command that does nothing, so a tap still works when no command is bound.
        /// </summary>
        public static readonly BindableProperty SelectingProperty =
            BindableProperty.Create<ImageChanged, ICommand>(p => p.Selecting, new Command(() => { }), BindingMode.OneWay);

        public static readonly BindableProperty DefaultImageProperty =
            BindableProperty.Create<ImageChanged, string>(p => p.DefaultImage, "disliked.png", BindingMode.OneWay, null, (bindable, value, newValue) =>
                {
                    var map = bindable as ImageChanged;
                    map._defaultImage.Source = newValue;
                });

        public static readonly BindableProperty SelectedImageProperty =
            BindableProperty.Create<ImageChanged, string>(p => p.SelectedImage, "liked.png", BindingMode.OneWay, null, (bindable, value, newValue) =>
                {
                    var map = bindable as ImageChanged;
                    map._selectedImage.Source = newValue;
                });

        public static readonly BindableProperty SelectedProperty =
            BindableProperty.Create<ImageChanged, bool>(p => p.Selected, false, BindingMode.OneWay, null, (bindable, value, newValue) =>
                {
                    var map = (ImageChanged) bindable;
                    // Only the overlay is toggled; the default image stays visible underneath and
                    // shows through whenever the overlay is hidden.
                    map._selectedImage.IsVisible = newValue;
                });

        public ImageChanged()
        {
            HeightRequest = 44;
            WidthRequest = 44;

            _defaultImage = new Image {VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand};
            _selectedImage = new Image {VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, IsVisible = false};
            // Change callbacks fire only when a value changes, so the default file names are
            // copied onto the images here by hand.
            _defaultImage.Source = DefaultImage;
            _selectedImage.Source = SelectedImage;

            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (sender, e) =>
                {
                    // A tap on an already selected control does nothing, so the command runs once
                    // for each change from unselected to selected.
                    if (!Selected)
                    {
                        Selected = !Selected;
                        if (Selecting != null)
                            Selecting.Execute(sender);
                    }
                };
            GestureRecognizers.Add(tgr);

            Children.Add(_defaultImage, 0, 0);
            // Added after the default image in the same cell, so it draws on top and covers it
            // while visible.
            Children.Add(_selectedImage, 0, 0);
        }

        public ICommand Selecting
        {
            get { return (ICommand)GetValue(SelectingProperty); }
            set { SetValue(SelectingProperty, value); }
        }

        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        public String DefaultImage
        {
            get { return (string) GetValue(DefaultImageProperty); }
            set { SetValue(DefaultImageProperty, value); }
        }

        public String SelectedImage
        {
            get { return (string) GetValue(SelectedImageProperty); }
            set { SetValue(SelectedImageProperty, value); }
        }
    }
}
