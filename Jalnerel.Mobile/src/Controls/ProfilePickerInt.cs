/*
 * A tappable row that shows a label and an optional small image. Tapping it opens an action sheet
 * listing the keys of a string-to-int dictionary, and the chosen key's number becomes
 * SelectedItem. IsBusy is set on tap and cleared when the async command ends, which stops a second
 * sheet from opening. Change callbacks copy Title, alignment, text color and image visibility
 * straight onto the child views. The SelectedItem callback shows the key that maps to the incoming
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls
{
    public class ProfilePickerInt : Grid
    {
        private readonly Label _label;
        private readonly Image _image;
        private readonly ICommand _command;

        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create<ProfilePickerInt, bool>(p => p.IsBusy, false, BindingMode.TwoWay);
        public static readonly BindableProperty IsImageVisibleProperty = BindableProperty.Create<ProfilePickerInt, bool>(p => p.IsImageVisible, false, BindingMode.TwoWay, null, (bindable, value, newValue) => { var c = bindable as ProfilePickerInt; c._image.IsVisible = newValue; });
        public static readonly BindableProperty TitleProperty = BindableProperty.Create<ProfilePickerInt, string>(p => p.Title, string.Empty, BindingMode.TwoWay, null, (bindable, value, newValue) => { var c = (ProfilePickerInt)bindable; c._label.Text = newValue; });
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create<ProfilePickerInt, Dictionary<string, int>>(p => p.ItemsSource, new Dictionary<string, int>(), BindingMode.TwoWay);
        /// <summary>
        /// This lambda is passed in the property-changing slot and gets the incoming value. With
        /// ItemsSource {"A":1,"B":2}, setting SelectedItem to 2 shows "B". If no key maps to the
        /// value, the label keeps its text.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create<ProfilePickerInt, int>(p => p.SelectedItem, 0, BindingMode.TwoWay, null, null, (bindable, oldValue, newValue) =>
        {
            var picker = (ProfilePickerInt)bindable;
            if (picker.ItemsSource != null)
            {
                var resultItem = picker.ItemsSource.Where(o => o.Value.Equals(newValue));

                if (resultItem.Count() != 0)
                    picker._label.Text = resultItem.Single().Key;
            }
        });

        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create<ProfilePickerInt, TextAlignment>(p => p.HorizontalTextAlignment, TextAlignment.Start, BindingMode.TwoWay, null, (bindable, value, newValue) => { var c = (ProfilePickerInt)bindable; c._label.HorizontalTextAlignment = newValue; });
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create<ProfilePickerInt, Color>(p => p.TextColor, Color.Black, BindingMode.TwoWay, null, (bindable, value, newValue) => { var c = (ProfilePickerInt)bindable; c._label.TextColor = newValue; });


        public ProfilePickerInt()
        {
            // The label's star column takes the leftover width, and the image's auto column is
            // only as wide as the image.
            ColumnDefinitions = new ColumnDefinitionCollection
			{
				new ColumnDefinition
				{
					Width = new GridLength(1, GridUnitType.Star)
				},
				new ColumnDefinition
				{
					Width = GridLength.Auto
				}
			};
            ColumnSpacing = 10;

            _command = new Command(async () =>
            {
                if (CurrentPage != null)
                {
                    string cancelT = Jalnerel.Mobile.Localize.AppResources.TextCancel;
                    // The sheet returns the tapped key, the cancel text, or null if dismissed.
                    var res = await CurrentPage.DisplayActionSheet(Mobile.Localize.AppResources.TextChooseShop, cancelT, null, ItemsSource.Keys.ToArray());

                    if (res != null && !res.Equals(cancelT))
                    {
                        _label.Text = res;
                        // The result is one of ItemsSource's keys, so the indexer finds it.
                        // Setting SelectedItem also runs the callback above, which sets the same
                        // label text again.
                        SelectedItem = ItemsSource[res];
                    }
                }

                // This runs on every path, even with no page or a cancelled sheet, so the control
                // does not stay locked.
                IsBusy = false;
            });

            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, e) =>
            {
                // Taps that arrive while a sheet is open are ignored.
                if (IsBusy)
                    return;

                IsBusy = true;

                if (_command.CanExecute(sender))
                    _command.Execute(sender);
            };

            _label = new Label { FontSize = 14, TextColor = Color.Black, HorizontalOptions = LayoutOptions.FillAndExpand };
            // The recognizer goes on the Grid itself, so a tap on either the label or the image
            // opens the sheet.
            GestureRecognizers.Insert(0, tapGestureRecognizer);
            Children.Add(_label, 0, 0);
            _image = new Image { HeightRequest = 10, WidthRequest = 10, Source = "vector_smart.png", IsVisible = false };
            Children.Add(_image, 1, 0);
        }

        /// <summary>
        /// This is a plain property, not bindable, and the sheet is shown only when it is set.
        /// </summary>
        public ContentPage CurrentPage { get; set; }
        public TextAlignment HorizontalTextAlignment { get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); } set { SetValue(HorizontalTextAlignmentProperty, value); } }
        public bool IsBusy { get { return (bool)GetValue(IsBusyProperty); } set { SetValue(IsBusyProperty, value); } }
        public Color TextColor { get { return (Color)GetValue(TextColorProperty); } set { SetValue(TextColorProperty, value); } }
        public bool IsImageVisible { get { return (bool)GetValue(IsImageVisibleProperty); } set { SetValue(IsImageVisibleProperty, value); } }
        public string Title { get { return (string)GetValue(TitleProperty); } set { SetValue(TitleProperty, value); } }
        public Dictionary<string, int> ItemsSource { get { return (Dictionary<string, int>)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public int SelectedItem { get { return (int)GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }

    }
}
