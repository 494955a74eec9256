/*
 * A ContentView that shows a text label and an optional drop-down image in a two-column grid, and
 * lets the user choose a value by tapping it. Bindable properties feed the child views: the width
 * properties resize both a grid column and its view, Image sets the image source, and the two-way
 * TextValue is copied into the label. In Pick or Multiply mode a tap shows an action sheet on the
 * main page, listing the items field with a localized Cancel button. In Date mode a tap adds a
 * transparent DatePicker to the grid and focuses it. Both paths write the choice to TextValue, so
 * a two-way binding receives it.
 */
using System;
using Xamarin.Forms;
using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.Controls
{
    public class PickerControl : ContentView
	{
        /// <summary>
        /// Pick and Multiply run the same code in the tap handler: each shows a single-choice
        /// action sheet. Date opens the platform date picker instead.
        /// </summary>
        public enum Mode
        {
            Date,
            Pick,
            Multiply

        }
        /// <summary>
        /// The string is assigned straight to Source, relying on the implicit conversion from
        /// string to ImageSource in Xamarin.Forms.
        /// </summary>
        public static BindableProperty ImageProperty =
            BindableProperty.Create<PickerControl, string>(pControl => pControl.Image, null, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.dropDownImage.Source = newValue;
                });

        /// <summary>
        /// A bound change reaches the image through the CLR setter called here, because that setter
        /// is what writes dropDownImage.IsVisible.
        /// </summary>
        public static BindableProperty IsVisibleImageProperty =
            BindableProperty.Create<PickerControl, bool>(pControl => pControl.IsVisibleImage, false, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.IsVisibleImage = newValue;
                });

        /// <summary>
        /// The value goes to both grid column 0 and the label, so setting 150 widens the column and
        /// the label to 150. The default of 100 matches the column width set in the constructor.
        /// </summary>
        public static BindableProperty TextWidthRequestProperty =
            BindableProperty.Create<PickerControl, int>(pControl => pControl.TextWidthRequest, 100, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.grid.ColumnDefinitions[0].Width = newValue;
                    pControl.textLable.WidthRequest = newValue;
                });

        /// <summary>
        /// The value goes to both grid column 1 and the image. The default of 20 matches the
        /// constructor's second column.
        /// </summary>
        public static BindableProperty ImageWidthRequestProperty =
            BindableProperty.Create<PickerControl, int>(pControl => pControl.ImageWidthRequest, 20, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.grid.ColumnDefinitions[1].Width = newValue;
                    pControl.dropDownImage.WidthRequest = newValue;
                });

        /// <summary>
        /// The tap handler reads the items field, not the property. Property-changed callbacks run
        /// only on a change, so items stays null until Items is assigned, and until then a tap in
        /// Pick or Multiply mode returns early.
        /// </summary>
        public static BindableProperty ItemsProperty =
            BindableProperty.Create<PickerControl, string[]>(pControl => pControl.Items, new string[0], BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.items = newValue;
                });

        public static BindableProperty PickerModeProperty =
            BindableProperty.Create<PickerControl, Mode>(pControl => pControl.PickerMode, Mode.Pick, BindingMode.OneWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.PickerMode = newValue;
                });

        /// <summary>
        /// The binding is two-way, so a choice written here flows back to the bound source. A
        /// change from the source updates the label through this callback.
        /// </summary>
        public static BindableProperty TextValueProperty =
            BindableProperty.Create<PickerControl, string>(pControl => pControl.TextValue, null, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var pControl = (PickerControl)bindable;
                    pControl.textLable.Text = newValue;
                });

        Image dropDownImage;
        Label textLable;
        Grid grid;
        /// <summary>
        /// The handler replaces this field on every Date-mode tap, so it holds the picker created
        /// by the most recent tap.
        /// </summary>
        DatePicker datePicker;

        EventHandler tapOnControl;

        string[] items;

        public PickerControl()
        {
            // Column 0 holds the text and column 1 the drop-down image. The widths start at the
            // defaults of the two width properties.
            grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = 100},
                    new ColumnDefinition {Width = 20}
                }
            };

            dropDownImage = new Image
            {
                Aspect = Aspect.AspectFit,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };

            textLable = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = 16,
                TextColor = Color.Black
            };

            // On Android only, the control gets 10 units of padding on the left and right and 8 at
            // the bottom.
            if(Device.OS == TargetPlatform.Android)
            {
                Padding = new Thickness(10, 0, 10, 8);
            }

            var tapGesture = new TapGestureRecognizer();
            tapGesture.Tapped += async (sender, e) =>
            {
                // With null items a tap does nothing in the sheet modes; Date needs no items. An empty array
                // still opens a sheet with only Cancel.
                if(items == null && PickerMode != Mode.Date){return;}

                    if (PickerMode == Mode.Pick)
                    {
                        // The title and the destructive button are null. The result is the text of
                        // the button the user tapped, so comparing it with the localized Cancel
                        // text tells a pick apart from a cancel.
                        string action = await Application.Current.MainPage.DisplayActionSheet(null, AppResources.TextCancel, null, items);
                        if(action != AppResources.TextCancel)
                        {
                            TextValue = action;
                            textLable.Text = action;
                        }
                    }

                    if (PickerMode == Mode.Multiply)
                    {
                        string action = await Application.Current.MainPage.DisplayActionSheet(null, AppResources.TextCancel, null, items);
                        if (action != AppResources.TextCancel)
                        {
                            TextValue = action;
                            textLable.Text = action;
                        }
                    }

                    if (PickerMode == Mode.Date)
                    {
                        // The picker has opacity 0 and is added without a cell, so it sits at row
                        // 0, column 0. Focusing it opens the native date dialog without showing
                        // the picker itself. Each Date tap adds another picker to the grid.
                        datePicker = new DatePicker();
                        datePicker.Opacity = 0;
                        datePicker.WidthRequest = TextWidthRequest;
                        grid.Children.Add(datePicker);
                        datePicker.Focus();
                        // The handler is attached right after Focus. The selection arrives later,
                        // once the user confirms a date in the dialog.
                        datePicker.DateSelected += (objSender, dateEvent) =>
                        {
                            // "D" is the current culture's long date pattern. The label and
                            // TextValue both receive the picked date.
                            TextValue = dateEvent.NewDate.Date.ToString("D");
                            textLable.Text = dateEvent.NewDate.Date.ToString("D");
                        };
                    }
            };
            GestureRecognizers.Add(tapGesture);

            // The label goes in column 0 and the image in column 1, both in row 0, matching the
            // two column definitions.
            grid.Children.Add(textLable, 0, 0);
            grid.Children.Add(dropDownImage, 1, 0);
            Content = grid;
        }

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public bool IsVisibleImage
        {
            get { return (bool)GetValue(IsVisibleImageProperty); }
            set
            {
                SetValue(IsVisibleImageProperty, value);
                dropDownImage.IsVisible = value;
            }
        }

        public int TextWidthRequest
        {
            get { return (int)GetValue(TextWidthRequestProperty); }
            set { SetValue(TextWidthRequestProperty, value); }
        }

        public int ImageWidthRequest
        {
            get { return (int)GetValue(ImageWidthRequestProperty); }
            set { SetValue(ImageWidthRequestProperty, value); }
        }

        public string[] Items
        {
            get { return (string[])GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        public Mode PickerMode
        {
            get { return (Mode)GetValue(PickerModeProperty); }
            set { SetValue(PickerModeProperty, value); }
        }

        public string TextValue
        {
            get { return (string)GetValue(TextValueProperty); }
            set { SetValue(TextValueProperty, value); }
        }
	}
}
