/*
 * A full-size transparent grid that centers a white card asking for a confirmation code, with
 * Resend, Abort and Done text labels made tappable by gesture recognizers. Taps run the three
 * bindable commands: Done passes the entered text to OkCommand, while Abort and Resend first clear
 * the entry and then run CancelCommand or RepeatCommand. The single entry field is state shared by
 * all three handlers, which read or write it only when a tap fires.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    public class ConfirmationStackLayoutLogin2 : Grid
    {
        /// <summary>
        /// Each default is one no-op Command created when the static field initializes, and it is
        /// shared by every instance of the control until a binding or setter replaces it.
        /// </summary>
        public static readonly BindableProperty OkCommandProperty = BindableProperty.Create<ConfirmationStackLayoutLogin2, ICommand>(
            p => p.OkCommand, new Command(() => { }));

        public static readonly BindableProperty CancelCommandProperty = BindableProperty.Create<ConfirmationStackLayoutLogin2, ICommand>(
            p => p.CancelCommand, new Command(() => { }));

        public static readonly BindableProperty RepeatCommandProperty = BindableProperty.Create<ConfirmationStackLayoutLogin2, ICommand>(
            p => p.RepeatCommand, new Command(() => { }));


        /// <summary>
        /// Backed by the bindable property so it can be data-bound; null may be set, and the tap
        /// handler then skips execution.
        /// </summary>
        public ICommand OkCommand
        {
            get { return (ICommand)GetValue(OkCommandProperty); }
            set { SetValue(OkCommandProperty, value); }
        }

        public ICommand CancelCommand
        {
            get { return (ICommand)GetValue(CancelCommandProperty); }
            set { SetValue(CancelCommandProperty, value); }
        }

        public ICommand RepeatCommand
        {
            get { return (ICommand)GetValue(RepeatCommandProperty); }
            set { SetValue(RepeatCommandProperty, value); }
        }

        /// <summary>
        /// Assigned later in the constructor than the tap handlers are built, which works because
        /// the handlers read it only when a tap fires, after construction has finished.
        /// </summary>
        readonly MyEntry _entry;

        public ConfirmationStackLayoutLogin2()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
            BackgroundColor = Color.Transparent;
            Padding = 40;

            // One star row fills the whole control; the card is added at row 0, column 0 and is
            // centered inside it.
            RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) } };

            

            var tgr = new TapGestureRecognizer();
            tgr.Tapped += (sender, e) => {
                // The entry text goes to the command as it stands; nothing here trims or checks
                // it.
                if (OkCommand != null)
                    OkCommand.Execute(_entry.Text);
            };

            var tgrAbort = new TapGestureRecognizer();
            tgrAbort.Tapped += (sender, e) =>
                {
                    // Clearing comes before the call, so CancelCommand gets the cleared text, not
                    // the typed code.
                    _entry.Text = String.Empty;
                    if (CancelCommand != null)
                        CancelCommand.Execute(_entry.Text);
                };

            var tgrResend = new TapGestureRecognizer();
            tgrResend.Tapped += (sender, e) =>
                {
                    // Same order as Abort: the typed code is discarded first, and RepeatCommand
                    // gets the cleared text.
                    _entry.Text = String.Empty;
                    if (RepeatCommand != null)
                        RepeatCommand.Execute(_entry.Text);
                };

            _entry = new MyEntry
            {
                Placeholder = Localize.AppResources.TextCode,
                FontSize = 16,
            };

            // The card is the only child of the outer grid; its 25-unit padding and 18-unit
            // spacing set the gaps between title, prompt and input block.
            Children.Add(
                new StackLayout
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
                            Text = Localize.AppResources.TextPasswordChange,
                            FontSize = 20,
                            FontFamily = "Roboto-Bold",
                            TextColor = Color.Black
                        },

                        new Label
                        {
                            Text = Localize.AppResources.TextInputConfirmCode,
                            FontSize = 14,
                        },

                        new StackLayout
                        {
                            Children =
                            {
                                new StackLayout
                                {
                                    // The entry sits alone in a zero-padding stack so that the
                                    // 1-unit-high BoxView below it draws an underline directly
                                    // beneath it.
                                    Children = { _entry},
                                    Padding = new Thickness (0, 0, 0, 0),
                                },

                                new BoxView
                                {
                                    HeightRequest = 1,
                                    BackgroundColor = Constants.Colors.GrayLight,
                                },

                                new Label
                                {
                                    Text = Localize.AppResources.TextResendCode,
                                    FontSize = 14,
                                    TextColor = Constants.Colors.LightGreen,
                                    GestureRecognizers = { tgrResend },
                                },

                                new Grid
                                {
                                    RowSpacing = 15,
                                    Padding = new Thickness(0, 5, 0, 0),
                                    RowDefinitions = new RowDefinitionCollection
                                    {
                                        new RowDefinition{Height = 5},
                                        new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                                    },
                                    ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }, new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
                                    Children =
                                    {
                                        { 
                                            new Label
                                            {
                                                // Children.Add(view, left, top) places Abort at
                                                // column 0, row 1, below the 5-unit spacer row, and
                                                // Done at column 1, row 1, right-aligned so the two
                                                // labels sit at opposite edges.
                                                Text = Localize.AppResources.TextAbort,
                                                FontSize = 14,
                                                GestureRecognizers = { tgrAbort },
                                            },
                                            0,
                                            1
                                        },
                                        {
                                            new Label
                                            {
                                                Text = Localize.AppResources.TextDone,
                                                FontSize = 14,
                                                HorizontalTextAlignment = TextAlignment.End,
                                                GestureRecognizers = { tgr },
                                            },
                                            1,
                                            1
                                        },
                                    }
                                }
                            }
                        }
                    }
                },
                0,
                0);
        } 
    }
}
