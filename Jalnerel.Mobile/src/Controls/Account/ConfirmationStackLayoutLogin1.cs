/*
 * Builds a centered white password-restore dialog over a transparent full-screen grid, with an
 * underlined text entry and Abort/Done labels. The entry and the bindable LoginText property
 * mirror each other: typing updates LoginText through TextChanged, and setting LoginText from a
 * binding writes into the entry. Tapping Done runs OkCommand with the entry's current text.
 * Tapping Abort first clears the entry and then runs CancelCommand with the now empty string. Both
 * commands default to a no-op Command, so taps do nothing until a binding supplies real ones.
 */
using System.Windows.Input;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Localize;

using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account
{
    public class ConfirmationStackLayoutLogin1 : Grid
    {
        /// <summary>
        /// The only input field. Both tap handlers read it and the LoginText change callback writes
        /// it, so it must be assigned before any of them can run.
        /// </summary>
        private readonly MyEntry _entry;

        public static readonly BindableProperty OkCommandProperty;
        public static readonly BindableProperty CancelCommandProperty;
        public static readonly BindableProperty LoginTextProperty;

        public ConfirmationStackLayoutLogin1()
        {
            this.HorizontalOptions = LayoutOptions.FillAndExpand;
            this.VerticalOptions = LayoutOptions.FillAndExpand;
            this.BackgroundColor = Color.Transparent;
            this.Padding = 40;

            this.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
            };

            // These handlers are attached before _entry is assigned below. That works because they
            // read _entry only when a tap happens, which is after construction has finished.
            var okTabGestureRecognizer = new TapGestureRecognizer();
            okTabGestureRecognizer.Tapped += (sender, e) => OkCommand?.Execute(_entry.Text);
            var cancelTabGestureRecognizer = new TapGestureRecognizer();
            cancelTabGestureRecognizer.Tapped += (sender, e) =>
            {
                // Clearing the entry raises TextChanged, which resets LoginText to empty before
                // CancelCommand receives the value.
                _entry.Text = string.Empty;
                CancelCommand?.Execute(_entry.Text);
            };

			_entry = new MyEntry
			{
                Placeholder = AppResources.TextPhoneOrMail,
                FontSize = 16
			};
			
			// Pushes each edit into LoginText. Its change callback then writes the same text back
			// into the entry. Because the value is unchanged, no further change events fire and
			// the round trip stops there.
			_entry.TextChanged +=(sender, args) =>
                {
                    this.LoginText = args.NewTextValue;
                };

            // The dialog card goes in cell (0,0), the outer grid's single star row, and is
            // centered. The transparent area, padded by 40 units, fills the space around it.
            this.Children.Add(new StackLayout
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
                        Text = AppResources.TextRestorePassword,
                        FontSize = 20,
                        FontFamily = "Roboto-Bold",
                        TextColor = Color.Black,
                    },
                    new Label
                    {
                        Text = AppResources.InputPhoneRegister,
                        FontSize = 14,
                        FontAttributes = FontAttributes.Bold,
                    },
                    new Label
                    {
                        Text = AppResources.TextRestorationNotif,
                        FontSize = 12,
                        TextColor = Color.Gray
                    },
                    new StackLayout
                    {
						Children=
						{
							new StackLayout
							{
                                // The entry is wrapped with zero padding so that the 1-unit
                                // BoxView below sits directly under it as an underline.
                                Children = {_entry },
								Padding = new Thickness(0,0,0,0)
							},
							new BoxView
							{
								HeightRequest = 1,
								BackgroundColor = Jalnerel.Mobile.Constants.Colors.GrayLight
							},
		                    new Grid
		                    { 
		                        RowSpacing = 15,
		                        Padding = new Thickness(0,5,0,0),
		                        RowDefinitions = new RowDefinitionCollection() 
		                        {
									new RowDefinition
									{
										// The 5-unit first row is an empty spacer. Both buttons go
										// in the second row, with Abort in column 0 and Done
										// right-aligned in column 1, each column taking half the
										// width.
										Height = 5
									},
		                            new RowDefinition
		                            {
		                                Height = new GridLength(1, GridUnitType.Star)
		                            }

		                        },
		                        ColumnDefinitions = new ColumnDefinitionCollection()
		                        {
		                            new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star)},
		                            new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star)}
		                        },
		                        Children =
		                        {
		                            {
		                                new Label
		                                {
		                                    Text = AppResources.TextAbort,
		                                    GestureRecognizers = { cancelTabGestureRecognizer },
		                                    FontSize = 14
		                                }, 0, 1
		                            },
		                            {
		                                new Label
		                                {
		                                    Text = AppResources.TextDone,
		                                    GestureRecognizers = { okTabGestureRecognizer },
		                                    FontSize = 14,
		                                    HorizontalTextAlignment = TextAlignment.End
		                                }, 1, 1
		                            }
		                        }
		                    }
						}
                    }
                }
				}, 0, 0);
			}

			public ICommand CancelCommand
			{
				get
				{
					return (ICommand)GetValue(CancelCommandProperty);
				}
				set
				{
					SetValue(CancelCommandProperty, value);
				}
			}

			public ICommand OkCommand
			{
				get
				{
					return (ICommand)GetValue(OkCommandProperty);
				}
				set
				{
					SetValue(OkCommandProperty, value);
				}
			}

            public string LoginText
            {
	            get
	            {
	                return (string)GetValue(LoginTextProperty);
	            }
	            set
	            {
	                SetValue(LoginTextProperty, value);
	            }
            }

			/// <summary>
			/// Registers the three bindable properties once for the type. Each command default is a
			/// single Command instance created here and shared by every control that has no
			/// binding. LoginText defaults to empty, and its callback copies each new value into
			/// that control's entry.
			/// </summary>
			static ConfirmationStackLayoutLogin1()
			{
				OkCommandProperty = BindableProperty.Create<ConfirmationStackLayoutLogin1, ICommand>(p => p.OkCommand, new Command(() => { }), BindingMode.TwoWay);
				CancelCommandProperty = BindableProperty.Create<ConfirmationStackLayout, ICommand>(p => p.CancelCommand, new Command(() => { }), BindingMode.TwoWay);

                LoginTextProperty = BindableProperty.Create<ConfirmationStackLayoutLogin1, string>(p => p.LoginText, string.Empty, BindingMode.TwoWay,
                    propertyChanged: (bindable, value, newValue) =>
                    {
                        (bindable as ConfirmationStackLayoutLogin1)._entry.Text = newValue;
                    });
            }
	}
}
