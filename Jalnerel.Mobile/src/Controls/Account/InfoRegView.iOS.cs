/*
 * Shows one of two prompts, or nothing, depending on account state: a sign-up message with a login
 * button, or a message with a button that opens the bind-card page. The constructor builds four
 * grids that all start as children of this vertical stack. OnBindingContextChanged then decides
 * which grids are visible from App.AccountService and copies the bindable text properties into the
 * labels and buttons. That refresh also runs when BusyChanged changes and when an "AUTHENTICATED"
 * message arrives. Two click flags stop repeated navigation until the next refresh clears them.
 */
using System;
using Xamarin.Forms;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;

namespace Jalnerel.Mobile.Controls.Account
{
	public class InfoRegView_IOS : StackLayout
	{
		private readonly Grid _gridButtons;
		private readonly Grid _gridCardInfo;
		private readonly Grid _gridInfo;
		private readonly Grid infoGridButton;

		/// <summary>
		/// Set on the first tap of the login button and cleared only in OnBindingContextChanged, so
		/// further taps do nothing until the view refreshes.
		/// </summary>
		private bool IsLoginButtonClick;
		private bool IsButtonClick;

		readonly Button _button;
		readonly Label _labelCardInfo;
		readonly Label _labelInfo;

		readonly Button _loginButton;
        /// <summary>
        /// The bool value itself is never read; any change of BusyChanged just reruns the
        /// visibility refresh.
        /// </summary>
        public static readonly BindableProperty BusyChangedProperty = BindableProperty.Create<InfoRegView_IOS, bool>(p => p.BusyChanged, false, BindingMode.TwoWay, propertyChanged: (bindable, value, newValue) =>
		{
            var view = bindable as InfoRegView_IOS;
            view.OnBindingContextChanged();
        });
        /// <summary>
        /// Defaults to true, so the bind-card prompt appears for a signed-in user without an active
        /// card unless a binding turns it off.
        /// </summary>
        public static readonly BindableProperty IsVisibleBindCardProperty = BindableProperty.Create<InfoRegView_IOS, bool>(p => p.IsVisibleBindCard, true, BindingMode.TwoWay);
        public static readonly BindableProperty IsVisibleInfoProperty = BindableProperty.Create<InfoRegView_IOS, bool>(p => p.IsVisibleInfo, false, BindingMode.TwoWay);
        public static readonly BindableProperty TextInfoProperty = BindableProperty.Create<InfoRegView_IOS, string>(p => p.TextInfo, string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty TextButtonInfoProperty = BindableProperty.Create<InfoRegView_IOS, string>(p => p.TextButtonInfo, Localize.AppResources.TextSignUp, BindingMode.TwoWay);
        public static readonly BindableProperty TextCardButtonInfoProperty = BindableProperty.Create<InfoRegView_IOS, string>(p => p.TextCardButtonInfo, Localize.AppResources.TextActivate, BindingMode.TwoWay);
        public static readonly BindableProperty TextCardInfoProperty = BindableProperty.Create<InfoRegView_IOS, string>(p => p.TextCardInfo, string.Empty, BindingMode.TwoWay);

        public InfoRegView_IOS()
        {
            // After an "AUTHENTICATED" message with a string sender, the refresh re-reads
            // NeedToSignIn and ActiveCard, which usually moves the view off the sign-up prompt.
            MessagingCenter.Subscribe<string>(this, "AUTHENTICATED", (sender) =>
            {
                this.OnBindingContextChanged();
            });
            Padding = new Thickness(0,0,0,0);
            Spacing = 0;
			Orientation = StackOrientation.Vertical;
			_loginButton = new Button { Text = AppResources.TextSignUp, VerticalOptions = LayoutOptions.End, Margin = new Thickness(16, 16, 16, 16), BorderRadius = 0 };
			_loginButton.BackgroundColor = Colors.LightGreen;
			_loginButton.TextColor = Color.White;

			_loginButton.Command = new Command(async () =>
			{
				if (!IsLoginButtonClick)
				{
					IsLoginButtonClick = true;

					// The login page is shown modally, wrapped in an ImageBaseNavigationPage, with
					// its title cleared and a tab icon set.
					var page = PlatfromPageFactory.GetLoginPage(false);
					page.Title = string.Empty;
					page.Icon = new FileImageSource { File = "shops.png" };
					await Navigation.PushModalAsync(new Jalnerel.Mobile.Pages.Base.ImageBaseNavigationPage(Navigation, page));
				}
			});

			// The local gridButtons is reused for each new grid; only the fields keep the
			// references that the refresh later toggles.
			var gridButtons = new Grid { IsVisible = false, VerticalOptions = LayoutOptions.EndAndExpand, Padding = new Thickness(0, 20, 0, 0) };
			_gridButtons = gridButtons;
			_gridButtons.Children.Add(_loginButton);

            gridButtons = new Grid { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center, Padding = new Thickness(40, 30, 10, 0), IsVisible = false };
			_gridInfo = gridButtons;
			_labelInfo = new Label { TextColor = Color.Black, FontSize = 16, FontFamily = "Roboto-Regular", HorizontalTextAlignment = TextAlignment.Start };
			_gridInfo.Children.Add(_labelInfo);

			// This grid is not created hidden, so the bind-card button shows until the first
			// refresh hides it.
			gridButtons = new Grid { VerticalOptions = LayoutOptions.EndAndExpand };

			infoGridButton = gridButtons;

			_button = new Button { Text = AppResources.TextAddCardToProfile, VerticalOptions = LayoutOptions.End, Margin = new Thickness(16, 16, 16, 16), BorderRadius = 0 };
			// On iOS the button takes its look from a shared style; on other platforms the same
			// colours as the login button are set directly.
			if (Device.OS == TargetPlatform.iOS)
			{
				_button.Style = Styles.ButtonDarkGreeniOS;
			}
			else
			{
				_button.BackgroundColor = Colors.LightGreen;
				_button.TextColor = Color.White;
			}

			_button.Command = new Command(async () =>
			{
				if (!IsButtonClick)
				{
					IsButtonClick = true;
					await Navigation.PushAsync(Jalnerel.Mobile.Pages.PlatfromPageFactory.GetBindCardPage());
				}
			});
			infoGridButton.Children.Add(_button);

            gridButtons = new Grid { VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.Center, Padding = new Thickness(40, 30, 10, 0), IsVisible = false };
			_gridCardInfo = gridButtons;
			_labelCardInfo = new Label { HorizontalTextAlignment = TextAlignment.Start, FontFamily = "Roboto-Regular", FontSize = 16 };
			_gridCardInfo.Children.Add(_labelCardInfo);

            // Children are stacked in this order: card message, sign-up message, login button,
            // bind-card button.
            this.Children.Add(_gridCardInfo);
			this.Children.Add(_gridInfo);
			this.Children.Add(_gridButtons);
			this.Children.Add(infoGridButton);

		}

        public string TextCardInfo
        {
            get { return (string)GetValue(TextCardInfoProperty); }
            set { SetValue(TextCardInfoProperty, value); }
        }

        public string TextButtonInfo
        {
            get { return (string)GetValue(TextButtonInfoProperty); }
            set { SetValue(TextButtonInfoProperty, value); }
        }

        public string TextCardButtonInfo
        {
            get { return (string)GetValue(TextCardButtonInfoProperty); }
            set { SetValue(TextCardButtonInfoProperty, value); }
        }

        public string TextInfo
        {
            get { return (string)GetValue(TextInfoProperty); }
            set { SetValue(TextInfoProperty, value); }
        }

        public bool IsVisibleInfo
        {
            get { return (bool)GetValue(IsVisibleInfoProperty); }
            set { SetValue(IsVisibleInfoProperty, value); }
        }

        public bool BusyChanged
        {
            get { return (bool)GetValue(BusyChangedProperty); }
            set { SetValue(BusyChangedProperty, value); }
        }

        public bool IsVisibleBindCard
        {
            get { return (bool)GetValue(IsVisibleBindCardProperty); }
            set { SetValue(IsVisibleBindCardProperty, value); }
        }

        /// <summary>
        /// The text properties are copied into the controls only here, so a later change to
        /// TextInfo and similar properties shows only after the next refresh.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            IsLoginButtonClick = false;
            IsButtonClick = false;

            // Everything is hidden first, so each branch below only has to switch on what it
            // needs.
            _gridButtons.IsVisible = _gridInfo.IsVisible = _gridCardInfo.IsVisible = infoGridButton.IsVisible = false;
            
            // Sign-in is checked first, so an unauthenticated user never sees the bind-card
            // prompt, whatever IsVisibleBindCard is.
            if (App.AccountService.NeedToSignIn)
            {
                _labelInfo.Text = TextInfo;
                _loginButton.Text = TextButtonInfo;
                // The sign-up message is optional and follows IsVisibleInfo, but the login button
                // always shows in this case.
                _gridInfo.IsVisible = IsVisibleInfo;
                _gridButtons.IsVisible = true;
            }
            else if (App.AccountService.ActiveCard == null && IsVisibleBindCard) 
            {
                _labelCardInfo.Text = TextCardInfo;
                _button.Text = TextCardButtonInfo;
                _gridCardInfo.IsVisible = true;
                infoGridButton.IsVisible = true;
            }
            else
            {
                // Signed in with a card, or with IsVisibleBindCard false: nothing is shown.
                _gridButtons.IsVisible = false;
                infoGridButton.IsVisible = false;
                _gridInfo.IsVisible = false;
                _gridCardInfo.IsVisible = false;
            }
		}
	}
}
