/*
 * A vertical Xamarin.Forms panel that shows account prompts: register and sign-in buttons, an
 * add-card button with a three-step guide, and a centered text label. Four bindable properties
 * feed it. OnBindingContextChanged hides every part, then chooses what to show from
 * App.AccountService.NeedToSignIn, ActiveCard and IsVisibleBindCard, and copies TextInfo and
 * IsVisibleInfo onto the label. It runs when the binding context changes or when BusyChanged takes
 * a new value. Setting TextInfo, IsVisibleInfo or IsVisibleBindCard alone does not refresh the
 * panel.
 */
using System;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.Account;
using Jalnerel.Mobile.Pages.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.Controls.Account {
	public class InfoRegView : StackLayout {
		/// <summary>
		/// BusyChanged only serves as a refresh trigger: flipping it, for example true to false,
		/// re-runs OnBindingContextChanged so the panel re-reads account state.
		/// </summary>
		public static readonly BindableProperty BusyChangedProperty = BindableProperty.Create<InfoRegView, bool>(p => p.BusyChanged, false, BindingMode.TwoWay, null, (bindable, value, newValue) => {
			var self = bindable as InfoRegView;
			self.OnBindingContextChanged();
		});

		/// <summary>
		/// Defaults to true, so a signed-in user with no active card sees the add-card block unless
		/// a binding turns it off.
		/// </summary>
		public static readonly BindableProperty IsVisibleBindCardProperty = BindableProperty.Create<InfoRegView, bool>(p => p.IsVisibleBindCard, true, BindingMode.TwoWay);
		public static readonly BindableProperty IsVisibleInfoProperty = BindableProperty.Create<InfoRegView, bool>(p => p.IsVisibleInfo, false, BindingMode.TwoWay);
		public static readonly BindableProperty TextInfoProperty = BindableProperty.Create<InfoRegView, string>(p => p.TextInfo, string.Empty, BindingMode.TwoWay);

		private readonly Grid _gridButtons;
		private readonly Button _button;
		private readonly Grid _gridInfo;
		private readonly Label _labelInfo;

		public InfoRegView() {
			Orientation = StackOrientation.Vertical;

			//Контейнер с кнопками "регистрация и вход"
			var buttonReg = new Button {BackgroundColor = Colors.LightGreen, Text = AppResources.TextRegisterCard, TextColor = Color.White};
			// Both login commands differ only in the flag passed to GetLoginPage. Each clears the
			// title, sets the icon and pushes the page modally inside an ImageBaseNavigationPage
			// built on this view's Navigation.
			buttonReg.Command = new Command(async () => {
				var page = PlatfromPageFactory.GetLoginPage(true);
				page.Title = string.Empty;
				page.Icon = new FileImageSource { File = "shops.png" };
				await Navigation.PushModalAsync(new ImageBaseNavigationPage(Navigation, page));
			});

			var buttonSingIn = new Button {BackgroundColor = Colors.LightGreen, Text = AppResources.TextSignUp, TextColor = Color.White};
			buttonSingIn.Command = new Command(async () => {
				var page = PlatfromPageFactory.GetLoginPage(false);
				page.Title = string.Empty;
				page.Icon = new FileImageSource { File = "shops.png" };
				await Navigation.PushModalAsync(new ImageBaseNavigationPage(Navigation, page));
			});

			// The register button takes the remaining width and the sign-in button sizes to its
			// content. The grid starts hidden and is 65 units tall.
			_gridButtons = new Grid {
				ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }, new ColumnDefinition { Width = GridLength.Auto } },
				IsVisible = false,
				HeightRequest = 65
			};

			_gridButtons.Children.Add(buttonReg, 0, 0);
			_gridButtons.Children.Add(buttonSingIn, 1, 0);

			//Контейнер с кнопокой "привязать карту"
			_button = new Button {BackgroundColor = Colors.LightGreen, Text = AppResources.TextAddCardToProfile, TextColor = Color.White, IsVisible = false};
			// Pushed onto the current navigation stack, not modally.
			_button.Command = new Command(async () => await Navigation.PushAsync(new BindCardPage()));

			//Контейнер с информацией
			var height = 45;

			// Three 45-unit rows and a 45-unit first column give each step icon a 45×45 cell, with
			// its text filling the rest of the row.
			_gridInfo = new Grid {
				ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = height }, new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
				RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = height }, new RowDefinition { Height = height }, new RowDefinition { Height = height } },
				ColumnSpacing = 10,
				IsVisible = false
			};

			_gridInfo.Children.Add(new Image {
				Source = "ic_big_one_green.png"
			}, 0, 0);

			_gridInfo.Children.Add(new Image {
				Source = "ic_big_two_green.png"
			}, 0, 1);

			_gridInfo.Children.Add(new Image {
				Source = "ic_big_three_green.png"
			}, 0, 2);

			_gridInfo.Children.Add(new Label {
				Text = AppResources.TextGetCardOnCheckout,
				VerticalOptions = LayoutOptions.CenterAndExpand
			}, 1, 0);

			_gridInfo.Children.Add(new Label {
				Text = AppResources.TextAddToProfile,
				VerticalOptions = LayoutOptions.CenterAndExpand
			}, 1, 1);

			_gridInfo.Children.Add(new Label {
				Text = AppResources.TextDoNotForget,
				VerticalOptions = LayoutOptions.CenterAndExpand
			}, 1, 2);

			//Контейнер с текстом
			_labelInfo = new Label {
				TextColor = Color.Black,
				FontSize = 16,
				HorizontalTextAlignment = TextAlignment.Center,
				IsVisible = false
			};

			//Составляем финальный контейнер
			Children.Add(_gridButtons);
			Children.Add(_button);
			Children.Add(_gridInfo);
			// The label is wrapped in a padded StackLayout. Only the label's visibility is
			// switched, not the wrapper's.
			Children.Add(new StackLayout {Padding = 15, Children = {_labelInfo}});
		}

		public string TextInfo {
			get { return (string)GetValue(TextInfoProperty); }
			set { SetValue(TextInfoProperty, value); }
		}

		public bool IsVisibleInfo {
			get { return (bool) GetValue(IsVisibleInfoProperty); }
			set { SetValue(IsVisibleInfoProperty, value); }
		}

		public bool BusyChanged {
			get { return (bool) GetValue(BusyChangedProperty); }
			set { SetValue(BusyChangedProperty, value); }
		}

		public bool IsVisibleBindCard {
			get { return (bool) GetValue(IsVisibleBindCardProperty); }
			set { SetValue(IsVisibleBindCardProperty, value); }
		}

		/// <summary>
		/// Resetting everything first keeps the sign-in buttons and the add-card block exclusive,
		/// and sign-in wins. Example: NeedToSignIn false, ActiveCard null, IsVisibleBindCard true
		/// and IsVisibleInfo true shows the add-card button, the steps and the label, with the
		/// buttons hidden.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			//Изначально скрываем все элементы
			_gridButtons.IsVisible = _gridInfo.IsVisible = _labelInfo.IsVisible = _button.IsVisible = false;

			//Отображаем кнопки регистрации и входа
			if (App.AccountService.NeedToSignIn)
				_gridButtons.IsVisible = true;
			// Signed in without an active card: the add-card button and the steps, if IsVisibleBindCard.
			else if (App.AccountService.ActiveCard == null && IsVisibleBindCard)
				_button.IsVisible = _gridInfo.IsVisible = true;

			// The label is set outside the if/else, so it can appear next to either block or
			// alone.
			_labelInfo.Text = TextInfo;
			_labelInfo.IsVisible = IsVisibleInfo;


		}
	}
}
