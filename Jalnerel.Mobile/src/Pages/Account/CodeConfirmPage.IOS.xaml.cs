/*
 * iOS code-confirmation page. It builds a CodeConfirmViewModel from the code, token and
 * navigation, then passes it the registration data and login. It keeps the remaining timer span so
 * the view model can block resending when the page appears.
 */
using System;
using Acr.UserDialogs;
using Contracts.Shared.Parameters;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Jalnerel.Mobile.Pages.Account
{
	public partial class CodeConfirmPage_IOS : CodeConfirmPage_IOSXaml
	{
		TimeSpan? _timerTimeLeft;

		public CodeConfirmPage_IOS(ConfimCode confimCode, string token, AdvancedPhoneEmailRegistrationInputParameter registaerData, string login, TimeSpan? timerTimeLeft)
		{
			InitializeComponent();
			// BindingContext is set before the ViewModel properties are assigned, because those
			// assignments go through it.
			BindingContext = new CodeConfirmViewModel(confimCode, token, Navigation);
			ViewModel.RegistaerData = registaerData;
			ViewModel.Login = login;
			_timerTimeLeft = timerTimeLeft;
		}

		/// <summary>
		/// Runs on every appearance, so the resend block can start again each time with the same
		/// stored _timerTimeLeft.
		/// </summary>
		protected override async void OnAppearing()
		{
			base.OnAppearing();
			if (ViewModel.TimerOrResendCideVisible)
			{
				await ViewModel.BlockedResendCode(_timerTimeLeft);
			}
		}
	}

	/// <summary>
	/// Closes the generic base over CodeConfirmViewModel so the partial XAML class can derive from
	/// a non-generic type.
	/// </summary>
	public abstract class CodeConfirmPage_IOSXaml : ModelBoundContentPage<CodeConfirmViewModel> { }
}
