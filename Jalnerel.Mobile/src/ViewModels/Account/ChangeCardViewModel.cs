/*
 * Backs a screen that shows the user's active card and lets them bind a new card or block the
 * current one. All state comes from App.AccountService: the constructor sets the first flags and
 * builds both commands, and ExecuteLoadCommand later reloads every flag, the card number and
 * ExternalId on a background task.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices.Enums;
using Jalnerel.Mobile.ViewModels.Base;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels.Account
{
	public class ChangeCardViewModel : BaseViewModel
	{
		private bool _answer;
		private bool _isChangeCard;
		private string _externalId;
		private bool _isDisableCard;
		private bool _isBlockedCard;
		private bool _isRegUser;
		private bool _isRegHasCard;
		private string _cardNumber;

		public ChangeCardViewModel(bool isChangeCard, bool isBlockedCard, string titleMessage = "") : base(null)
		{
			_isChangeCard = isChangeCard;
			IsDisableCard = App.AccountService.ActiveCard == null;
			// With no active card, reading StatusCode throws, and the catch marks the card as
			// disabled so construction still succeeds.
			try
			{
				IsBlockedCard = App.AccountService.ActiveCard.StatusCode == (int)CardStatus.Blocked;
			}
			catch
			{
				IsDisableCard = true;
			}

			// Only a blocked card gets a title, the unblock hint; otherwise the title is empty.
			var cardBlocked = IsBlockedCard ? AppResources.DescrCardUnblock : string.Empty;
			TitleMessage = cardBlocked;
			CardNumber = string.Empty;
			IsRegUser = !App.AccountService.NeedToSignIn;
			BindCommand = new Command(() =>
			{
				IsInitialized = false;
				Navigation.PushAsync(new Pages.Account.BindCardPage());
			});

			BlockCommand = new Command(async () =>
			{
			    var promptCardBlock =
			        $"{AppResources.PromptCardBlock}\n\n {AppResources.DescrCardBlock}";
			    Answer = await Application.Current.MainPage.DisplayAlert(AppResources.TextCardBlock, promptCardBlock, AppResources.TextConfirm, AppResources.TextCancel);
				// The card is blocked only when the user confirms; cancelling leaves the service
				// and IsBlockedCard unchanged.
				if (Answer)
				{
					App.AccountService.BlockCard(App.AccountService.ActiveCard.Id);
					IsBlockedCard = true;
				}
			    isBlockedCard = IsBlockedCard;
			});
		}

		public string ExternalId
		{
			get { return _externalId; }
			set { SetObservableProperty(ref _externalId, value); }
		}

		public bool IsRegUser
		{
			get { return _isRegUser; }
			set { SetObservableProperty(ref _isRegUser, value); }
		}
		public bool IsDisableCard
		{
			get { return _isDisableCard; }
			set { SetObservableProperty(ref _isDisableCard, value); }
		}
		public bool IsBlockedCard
		{
			get { return _isBlockedCard; }
			set
			{
				_isBlockedCard = value;
				OnPropertyChanged();
			}
		}
		public bool IsRegHasCard
		{
			get { return _isRegHasCard; }
			set { SetObservableProperty(ref _isRegHasCard, value); }
		}
		public string CardNumber
		{
			get { return _cardNumber; }
			set
			{
				_cardNumber = value;
				OnPropertyChanged();
			}
		}

		public bool Answer
		{
			get { return _answer; }
			set
			{
				_answer = value;
				OnPropertyChanged();
			}
		}

		public string TitleMessage { get; private set; }
		public ICommand BindCommand { get; private set; }
		public ICommand BlockCommand { get; private set; }

		private readonly System.Collections.Generic.Dictionary<string, int> _sexDictionary = new System.Collections.Generic.Dictionary<string, int>
		{
			{ AppResources.EnumGenderFemale, 2 },
			{ AppResources.EnumGenderMale, 1 }
		};

		public override async Task ExecuteLoadCommand(bool refresh)
		{
			if (!IsBusy)
			{
				await Task.Delay(0);

				// Setting both flags first makes the IsBusy check reject overlapping loads until
				// LoadModel clears them at its end; this method returns without waiting for
				// LoadModel.
				IsBusy = IsLoading = true;
				Task.Factory.StartNew(LoadModel);
			}
		}

		private void LoadModel()
		{
			IsRegUser = !App.AccountService.NeedToSignIn;
			IsDisableCard = App.AccountService.ActiveCard == null;
			IsBlockedCard = App.AccountService.ActiveCard != null && App.AccountService.ActiveCard.StatusCode == (int)CardStatus.Blocked;
			_isBlockedCard = IsBlockedCard;
			// True only for a signed-in user with an active card, for example NeedToSignIn false
			// and ActiveCard set.
			IsRegHasCard = IsRegUser && !IsDisableCard;

			if (App.AccountService.ActiveCard != null)
			{
				CardNumber = App.AccountService.ActiveCard.Number;
			}
			else
			{
				CardNumber = string.Empty;
			}

			// ExternalId is the contact id when changing a card and the active card number
			// otherwise; if that source is null, the previous value stays.
			if (_isChangeCard && App.AccountService.CurrentContact != null)
			{
				ExternalId = App.AccountService.CurrentContact.Id.ToString();
			}
			else if (!_isChangeCard && App.AccountService.ActiveCard != null)
			{
				ExternalId = App.AccountService.ActiveCard.Number;
			}
			IsBusy = IsLoading = false;
		}
	}
}
