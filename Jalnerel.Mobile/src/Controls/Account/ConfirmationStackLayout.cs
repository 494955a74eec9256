/*
 * Shows a code-confirmation overlay: a dimmed grid fills its parent and centers a white panel with
 * a title, instructions, a code entry, a resend link and Abort/Done links. Three tap recognizers
 * turn taps on those links into calls on bindable commands. Done passes the entry's current text.
 * Abort and resend first clear the entry, so their commands always receive an empty string and the
 * field starts empty next time. Each command defaults to a no-op command, so the overlay works
 * before anything is bound.
 */
using System.Windows.Input;
using Jalnerel.Mobile.Constants;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    public class ConfirmationStackLayout : Grid
    {
        /// <summary>
        /// Kept as a field so the tap handlers can read and clear the typed code after the
        /// constructor has finished building the tree.
        /// </summary>
        readonly MyEntry _entry;

        public ConfirmationStackLayout()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
            // The 80% opaque black, together with FillAndExpand, dims whatever lies behind the
            // overlay across the whole parent area.
            BackgroundColor = Color.Black.MultiplyAlpha(0.8);
            Padding = 40;

            // A single star row gives the centered panel the whole area once it is added to cell
            // 0,0 at the end of the constructor.
            RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },

            };

            var tapOkRecognizer = new TapGestureRecognizer();
            // The entry's text becomes the command parameter. The null-conditional call skips
            // execution if OkCommand has been set to null.
            tapOkRecognizer.Tapped += (sender, e) => OkCommand?.Execute(_entry.Text);

            var tapCancelRecognizer = new TapGestureRecognizer();
            // Clearing comes before Execute, so CancelCommand is always called with an empty
            // string rather than the typed code.
            tapCancelRecognizer.Tapped += (sender, e) => { _entry.Text = string.Empty; CancelCommand?.Execute(_entry.Text); ;
            };

            var tapRepeatRecognizer = new TapGestureRecognizer();
            // As with cancel, the text is cleared first, so RepeatCommand also receives an empty
            // string.
            tapRepeatRecognizer.Tapped += (sender, e) => { _entry.Text = string.Empty; RepeatCommand?.Execute(_entry.Text);};

            // The entry is created after the recognizers. This is fine because the lambdas only
            // read _entry when tapped, after construction.
            _entry = new MyEntry
            {
                Placeholder = Mobile.Localize.AppResources.TextCode,
                FontSize = 16
            };

            var layout = new StackLayout
            {
                BackgroundColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = 25,
                Spacing = 18,
                Children =
                {
                    new Label
                    {
                        Text = Mobile.Localize.AppResources.TextConfirmPhone,
                        FontSize = 20,
                        FontFamily = "Roboto-Bold",
                        TextColor = Color.Black
                    },
                    new Label
                    {
                        Text = Mobile.Localize.AppResources.TextInputConfirmCode,
                        FontSize =14
                    },
                    new StackLayout()
                    {
                        Children =
                        {
                            new StackLayout
                            {
                                // The entry sits in its own unpadded stack. The 1-high BoxView
                                // below it draws the underline.
                                Children = {_entry},
                                Padding = new Thickness(0,0,0,0)
                            },
                            new BoxView
                            {
                                HeightRequest = 1,
                                BackgroundColor = Colors.GrayLight
                            },
                            new Label
                            {
                                Text = Mobile.Localize.AppResources.TextResendCode,
                                FontSize = 14,
                                TextColor = Colors.LightGreen,
                                GestureRecognizers = {tapRepeatRecognizer}
                            },
                            new Grid
                            {
                                RowSpacing = 15,
                                Padding = new Thickness(0,5,0,0),
                                RowDefinitions = new RowDefinitionCollection()
                                {
                                    new RowDefinition{Height = 5},
                                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                                },
                                ColumnDefinitions = new ColumnDefinitionCollection()
                                {
                                    new ColumnDefinition(){Width = new GridLength(1, GridUnitType.Star)},
                                    new ColumnDefinition(){Width = new GridLength(1, GridUnitType.Star)},
                                },
                                Children =
                                {
                                    {
                                        new Label
                                        {
                                            // Grid Add takes column then row, so Abort goes to
                                            // column 0, row 1. Row 0 is only a fixed 5-unit
                                            // spacer.
                                            Text = Mobile.Localize.AppResources.TextAbort,
                                            FontSize = 14,
                                            GestureRecognizers = {tapCancelRecognizer},
                                        }, 0 , 1
                                    },
                                    {
                                        new Label
                                        {
                                            // Done goes to column 1, row 1. End alignment pushes
                                            // its text to the right edge of that half-width
                                            // column.
                                            Text = Mobile.Localize.AppResources.TextDone,
                                            FontSize = 14,
                                            GestureRecognizers = { tapOkRecognizer },
                                            HorizontalTextAlignment = TextAlignment.End
                                        }, 1 , 1
                                    }
                                }
                            }
                        }
                    }
                }
            };

            Children.Add(layout, 0, 0);
        }


        #region Properties

        /// <summary>
        /// Uses the generic property-selector overload. The default is one shared Command whose
        /// action does nothing. OneWay means the control never pushes values back to the source.
        /// </summary>
        public static readonly BindableProperty OkCommandProperty =
            BindableProperty.Create<ConfirmationStackLayout, ICommand>(p => p.OkCommand, new Command(() => { }), BindingMode.OneWay);

        public static readonly BindableProperty CancelCommandProperty =
            BindableProperty.Create<ConfirmationStackLayout, ICommand>(p => p.CancelCommand, new Command(() => { }), BindingMode.OneWay);

        public static readonly BindableProperty RepeatCommandProperty =
            BindableProperty.Create<ConfirmationStackLayout, ICommand>(p => p.RepeatCommand, new Command(() => { }), BindingMode.OneWay);

        /// <summary>
        /// The getter and setter go through GetValue/SetValue, so bindings and direct assignment
        /// share one stored value.
        /// </summary>
        public ICommand OkCommand
        {
            get { return (ICommand) GetValue(OkCommandProperty); }
            set { SetValue(OkCommandProperty, value); }
        }

        public ICommand CancelCommand
        {
            get { return (ICommand) GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        public ICommand RepeatCommand
        {
            get { return (ICommand) GetValue(RepeatCommandProperty); }
            set { SetValue(RepeatCommandProperty, value); }
        }
        #endregion
    }
}
