/*
 * Code-behind for a registration step where the user types a card number. Each edit goes into a
 * RegistrationViewModel_IOS and turns the next button and a Continue toolbar item on or off.
 * Social login data can come in through the constructor or later through a "SOCIAL_LOGIN" message.
 * The back button first closes an open confirmation before it leaves the page.
 */
using System;


using Xamarin.Forms;
using Jalnerel.Mobile.ViewModels.Account;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.Pages.Base;
using FormsToolkit;
using Jalnerel.Mobile.Models;

using Jalnerel.Mobile.Localize;

namespace Jalnerel.Mobile.Pages.Account
{
	public abstract class Registration1StepPageXaml : ModelBoundContentPage<RegistrationViewModel_IOS>
	{
	}


	public partial class Registration1StepPage : Registration1StepPageXaml
	{
		readonly RegistrationViewModel_IOS _viewModel;

		public Registration1StepPage (Models.SocialData data = null)
		{
			InitializeComponent ();

			this.Title = AppResources.TextRegistration;
			// The chained assignment makes the binding context and _viewModel the same instance,
			// so later writes to _viewModel reach the bound UI.
			this.BindingContext = _viewModel = new RegistrationViewModel_IOS (this.Navigation);

			// Social data is passed only when it is already known, so the view model is marked as
			// not on the first step.
			if (data != null)
			{
				_viewModel.SocialInfo = data;
				_viewModel.IsFirstStep = false;
			}

			// This subscription writes through the base-class ViewModel property. Each message
			// replaces the social info and clears IsInitialized.
			MessagingService.Current.Subscribe<SocialData>("SOCIAL_LOGIN", (m, info) =>
			{
				ViewModel.SocialInfo = info;
				ViewModel.IsInitialized = false;
				return;
			});

			EntryNumCard.EntryTextChanged += OnEntryTextChanged;

			CardField.WidthRequest = CardImage.Width;
		}

		void OnEntryTextChanged(object sender, TextChangedEventArgs e)
		{
			_viewModel.CardNumber = e.NewTextValue;
			// Null or empty text disables the button and removes the toolbar item. Any other text
			// enables both.
			if (String.IsNullOrEmpty(e.NewTextValue))
			{
				ShowToolBarAndButton (false);
				return;
			}

			ShowToolBarAndButton (true);
		}

		protected override bool OnBackButtonPressed ()
		{
			// While the confirmation is shown, back hides it and returns true so the page stays.
			// Otherwise the default back handling runs.
			if (!_viewModel.IsConfirmationVisible)
				return base.OnBackButtonPressed ();

			_viewModel.IsConfirmationVisible = false;
			return true;
		}

		void ShowToolBarAndButton(bool isShow)
		{
			if (isShow)
			{
				NextButton.Style = Styles.ButtonDarkGreeniOS;
				NextButton.Command = _viewModel.NextCommand;
				NextButton.VerticalOptions = LayoutOptions.End;
				NextButton.CommandParameter = true;

				// The count check stops each keystroke from adding another Continue item while the
				// text stays non-empty.
				if (ToolbarItems.Count == 0)
				{
					ToolbarItems.Add
						(
							new ToolbarItem
							{
								Text = AppResources.TextContinue,
								Command = _viewModel.NextCommand,
								CommandParameter = true
							}
						);
				}
			}
			else
			{
				NextButton.Style = Styles.ButtonDarkGreeniOSDisabled;
				NextButton.VerticalOptions = LayoutOptions.End;
				// Clearing Command means the disabled-styled button no longer runs NextCommand.
				NextButton.Command = null;
				ToolbarItems.Clear();
			}
		}


		protected override void OnAppearing ()
		{
			base.OnAppearing ();
		}
	}
}
