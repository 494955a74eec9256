/*
 * A labelled birthday picker row for account forms that has a state-colored underline and a hidden
 * error line beneath it. The four bindable properties feed their values into private child views
 * through static change handlers. Title and ErrorMessage only set label text. Date links both ways
 * with the DatePicker. EntryState picks the underline color and whether the error line shows.
 */
using System;
using Xamarin.Forms;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Constants;

namespace Jalnerel.Mobile.Controls.Account
{
    public class BirthdayStackLayout : StackLayout
    {
        readonly Label _titleLabel;
        /// <summary>
        /// Two-unit-high strip under the picker row; only the EntryState handler and its initial
        /// value set its color.
        /// </summary>
        readonly MyBoxView _boxView;
        readonly Label _labelError;
        /// <summary>
        /// Error line holding the message label and a warning icon; it is shown only in the Error
        /// state on platforms other than iOS.
        /// </summary>
        readonly Grid _grid;
        readonly DatePicker _datePicker;
        readonly Style _labelStyle;

        /// <summary>
        /// The default of 10 is cast to RegEntryCode by the handler; any value that matches no
        /// handled case falls into its default branch.
        /// </summary>
        public static readonly BindableProperty EntryStateProperty =
            BindableProperty.Create<BirthdayStackLayout, int>(p => p.EntryState, 10, propertyChanged: OnEntryStatePropertyChanged);

        public static readonly BindableProperty ErrorMessageProperty =
            BindableProperty.Create<BirthdayStackLayout, string>(p => p.ErrorMessage, string.Empty, propertyChanged: OnErrorMessagePropertyChanged);

        /// <summary>
        /// Starts at DateTime.MinValue while the picker starts at 1900-01-01, so the property and
        /// the picker differ until Date is first set or a date is picked.
        /// </summary>
        public static readonly BindableProperty DateProperty =
            BindableProperty.Create<BirthdayStackLayout, DateTime>(p => p.Date, DateTime.MinValue, propertyChanged: OnDatePropertyChanged);

        public static readonly BindableProperty TitleProperty =BindableProperty.Create<BirthdayStackLayout, string>(p => p.Title, string.Empty, propertyChanged: OnTitlePropertyChanged);

        public BirthdayStackLayout()
        {
            _labelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 16},
                    new Setter {Property = Label.HorizontalTextAlignmentProperty, Value = LayoutOptions.Start},
                    new Setter {Property = Label.TextColorProperty, Value = Color.FromHex("A3A3A3")}
                }
            };
            Spacing = 0;
            // The title column is inset 14 units from the left on non-iOS platforms and gets no
            // inset on iOS.
            var left = 14;
            if (Device.OS == TargetPlatform.iOS)
                left = 0;
            var grid = new Grid
            {
                RowSpacing = 0,
                Padding = new Thickness(left,0,0,0),
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                    new ColumnDefinition {Width = GridLength.Auto},
                    new ColumnDefinition {Width = GridLength.Auto}
                }
            };
            _titleLabel = new Label {Style = _labelStyle};
            // Negative vertical padding lets the picker spill 4 units above and 8 units below its
            // stack, so it does not make the row taller.
            var stack = new StackLayout {Padding = new Thickness(0, -4, 0, -8)};
            _datePicker = new DatePicker
            {
                Date = new DateTime(1900, 1, 1),
                MaximumDate = DateTime.Now.Date.AddYears(-18),
                Opacity = 0.4
            };
            // A picked date is written to Date, whose handler writes it back to the picker; the
            // loop ends because setting an equal value raises no further change.
            _datePicker.DateSelected += (sender, args) =>
            {
                Date = args.NewDate;
            };
            stack.Children.Add(_datePicker);
            // Columns: the title takes the remaining width, and the picker and calendar icon size
            // to their content.
            grid.Children.Add(_titleLabel, 0, 0);
            grid.Children.Add(stack, 1, 0);
            grid.Children.Add(new Image {HeightRequest = 20, WidthRequest = 20, Source = "date_picker.png"}, 2, 0);
            _boxView = new MyBoxView{BackgroundColor = Colors.GrayLight, HeightRequest = 2};

            _labelError = new Label
            {
                TextColor = Color.Red,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                FontSize = 11
            };
            _grid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                    new ColumnDefinition {Width = GridLength.Auto}
                },
                IsVisible = false,
                HeightRequest = 17
            };
            _grid.Children.Add(_labelError, 0, 0);
            _grid.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Source = "ic_triangle_red.png"
            }, 1, 0);
            // With Spacing 0, the picker row, the underline and the error line sit flush one under
            // another.
            Children.Add(grid);
            Children.Add(_boxView);
            Children.Add(_grid);
        }

        public int EntryState
        {
            set { SetValue(EntryStateProperty, value); }
            get { return (int) GetValue(EntryStateProperty); }
        }

        public string ErrorMessage
        {
            set { SetValue(ErrorMessageProperty, value); }
            get { return (string) GetValue(ErrorMessageProperty); }
        }

        public DateTime Date
        {
            set { SetValue(DateProperty, value); }
            get { return (DateTime) GetValue(DateProperty); }
        }

        public string Title
        {
            set { SetValue(TitleProperty, value); }
            get { return (string) GetValue(TitleProperty); }
        }


        static void OnEntryStatePropertyChanged(BindableObject bindable, int value, int newValue)
        {
            var control = bindable as BirthdayStackLayout;
            // On iOS the underline is always transparent and the error line hidden, whatever the
            // state.
            if (Device.OS == TargetPlatform.iOS)
            {
                control._boxView.BackgroundColor = Color.Transparent;
                control._grid.IsVisible = false;
                return;
            }
            // Focused uses the app's AppMainColor resource, Unfocused uses light gray, and Error
            // uses red and reveals the error line.
            switch ((RegEntryCode)newValue)
            {
                case RegEntryCode.Focused:
                {
                    control._boxView.BackgroundColor = (Color) (Application.Current.Resources["AppMainColor"]);
                    control._grid.IsVisible = false;
                    break;
                }
                case RegEntryCode.Unfocused:
                {
                    control._boxView.BackgroundColor = Colors.GrayLight;
                    control._grid.IsVisible = false;
                    break;
                }
                case RegEntryCode.Error:
                {
                    control._boxView.BackgroundColor = Color.Red;
                    control._grid.IsVisible = true;
                    break;
                }
                // Unrecognised states keep the current underline color and only hide the error
                // line.
                default:
                {
                    control._grid.IsVisible = false;
                    break;
                }
            }
        }

        static void OnErrorMessagePropertyChanged(BindableObject bindable, string value, string newValue)
        {
            var control = bindable as BirthdayStackLayout;
            // Only changes the text; whether it is seen depends on EntryState.
            control._labelError.Text = newValue;
        }

        static void OnDatePropertyChanged(BindableObject bindable, DateTime value, DateTime newValue)
        {
            var control = bindable as BirthdayStackLayout;
            // Pushes the bound date into the picker so that it shows values set from outside.
            control._datePicker.Date = newValue;
        }

        static void OnTitlePropertyChanged(BindableObject bindable, string value, string newValue)
        {
            var control = bindable as BirthdayStackLayout;
            control._titleLabel.Text = newValue;
        }
    }
}
