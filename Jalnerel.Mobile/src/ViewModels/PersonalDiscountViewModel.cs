/*
 * Backs the personal discounts screen, which lists campaigns, coupons and club news and keeps an
 * "empty" flag for each list. On load it checks whether the account has an active card. With a
 * card it fills the campaign list from the contact's and the card's campaigns; without one it
 * clears IsInitialized. Tapping the card opens the login page modally if sign-in is needed and
 * waits on the shared static completion source, or otherwise opens the change-card page.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Pages.Base;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.ViewModels.Clubs.Models;
using Jalnerel.Mobile.ViewModels.Fillcard.PagesFactory.Interface;
using Jalnerel.MobileXF.Helpers;
using Xamarin.Forms;

namespace Jalnerel.Mobile.ViewModels
{
    public class PersonalDiscountViewModel : BaseViewModel
    {
		#region Fields

		private bool _stockListEmpty;

	    private bool _couponListEmpty;

	    private async Task CardTapped()
		{
			// Users who are not signed in get the login modal; signed-in users go straight to card
			// selection.
			if (App.AccountService.NeedToSignIn)
			{

                // A new completion source is created on every tap. CardTapped stays suspended
                // until other code completes this instance.
                tcs = new TaskCompletionSource<Boolean>();
                await Navigation.PushModalAsync(new ImageBaseNavigationPage(Navigation, PlatfromPageFactory.GetLoginPage()));

                await tcs.Task;
			}
			else
			{
                await Navigation.PushAsync(PlatfromPageFactory.GetChangeCardPage(!App.AccountService.NeedToSignIn, false, AppResources.TextMyCard));
            }
		}

        /// <summary>
        /// Static, so all instances share the pending sign-in wait, and a later tap replaces the
        /// earlier one.
        /// </summary>
        public static TaskCompletionSource<bool> tcs;



	    private ObservableCollection<IPersonalCampaignViewModel> _stockList;

		private ObservableCollection<CouponModel> _couponList;
		private bool _clubNewsListEmpty;
		private ObservableCollection<ClubNews> _clubNewsList;

		public ObservableCollection<IPersonalCampaignViewModel> StockList
		{
			get { return _stockList; }
			set
			{
				// An empty or null list raises the empty flag only when a card is active. Without
				// a card the flag keeps its previous value, so no "empty" message is shown for a
				// user who has no card at all.
				if (value == null || value.Count == 0)
				{
					if (App.AccountService.ActiveCard != null)
					{
						StockListEmpty = true;
					}
				}
				else
				{
					StockListEmpty = false;
				}

				SetObservableProperty(ref _stockList, value);
			   
			}
		}

		public ObservableCollection<CouponModel> CouponList
		{
			get { return _couponList; }
			set
			{
				if (value == null || value.Count == 0)
				{
					if (App.AccountService.ActiveCard != null)
					{
						CouponListEmpty = true;
					}
				}
				else
				{
					CouponListEmpty = false;
				}

				SetObservableProperty(ref _couponList, value);
			}
		}

		public ObservableCollection<ClubNews> ClubNewsList
		{
			get { return _clubNewsList; }
			set
			{
				// Unlike the other lists, the club news flag follows the list contents whether or
				// not a card exists.
				ClubNewsListEmpty = value == null || value.Count == 0;

				SetObservableProperty(ref _clubNewsList, value);
			}
		}

		private bool _isRegUser;
		private bool _isCard;

		public bool IsCard
		{
			get { return _isCard; }
			set { SetObservableProperty(ref _isCard, value); }
		}

		public bool IsRegUser
		{
			get { return _isRegUser; }
			set { SetObservableProperty(ref _isRegUser, value); }
		}

		public bool StockListEmpty
		{
			get { return _stockListEmpty; }
			set { SetObservableProperty(ref _stockListEmpty, value); }
		}

		public bool CouponListEmpty
		{
			get { return _couponListEmpty; }
			set { SetObservableProperty(ref _couponListEmpty, value); }
		}

		public bool ClubNewsListEmpty
		{
			get { return _clubNewsListEmpty; }
			set { SetObservableProperty(ref _clubNewsListEmpty, value); }
		}

		private Command _tapClubNewsCommand;
		private int _segmentItem;
		private Command _cardTappedCommand;
		private string _segmentList;

		/// <summary>
		/// The command is created on first access and then reused.
		/// </summary>
		public Command CardTappedCommand => _cardTappedCommand ?? (_cardTappedCommand = new Command(async e => { await CardTapped(); }));


		public Command TapClubNewsCommand => _tapClubNewsCommand ?? new Command(async o =>
		{
			await Task.Delay(1);
		});

		#endregion

	   
		public PersonalDiscountViewModel(INavigation navigation ) : base(navigation)
        {
            IsCard = App.AccountService.ActiveCard == null;
            IsRegUser = !App.AccountService.NeedToSignIn;

            // The segment control receives both labels as a single semicolon-separated string.
            SegmentList = AppResources.TextMyDiscounts + ";" + AppResources.TextMyCoupons;

			// базово заполняем массив кампаний для её отображения.
			StockList = Enumerable.Empty<IPersonalCampaignViewModel>().ToObservableCollection<IPersonalCampaignViewModel>();

			CouponList = Enumerable.Empty<CouponModel>().ToObservableCollection<CouponModel>();
		}

		/// <summary>
		/// The async lambda is invoked at once and its task returned. The IsBusy check makes a
		/// second call during a load return without doing anything, apart from stopping the refresh
		/// indicator.
		/// </summary>
		public override Task ExecuteLoadCommand(bool refresh)
		{
			return new Func<Task>(async () =>
			{

				try
				{
					if (IsBusy)
					{
						IsRefreshing = false;
						return;
					}

					IsBusy = true;
					IsRegUser = !App.AccountService.NeedToSignIn;

					if (App.AccountService.ActiveCard == null)
					{
						IsCard = false;
					}
					else
					{
						IsCard = true;
					}

					if (IsCard)
					{
						// Campaigns are fetched only when a card is active, because GetArticles
						// reads ActiveCard.Id.
						this.ServiceExecuteAsync(GetArticles);
					}
					else
					{
						IsInitialized = false;
					}

					IsBusy = false;
					IsRefreshing = false;
				}
				catch (Exception ex)
				{
					// Any failure resets both the busy and refreshing states so the screen does
					// not stay locked.
					IsBusy = false;
					IsRefreshing = false;
				}
			})();
		}

		private void GetArticles()
		{
			// Each model is wrapped so that the list shows the formatted strings.
			var discount = App.PersonalCampaignService.GetAllByCard(App.AccountService.ActiveCard.Id).Select(o => new PersonalCampaignViewModel(o));
			var stock = App.PersonalCampaignService.GetAllByContact().Select(o => new PersonalCampaignViewModel(o));

			// Contact campaigns come first, then card campaigns. Assigning through the StockList
			// setter also updates StockListEmpty.
			StockList = (stock.Concat(discount)).ToObservableCollection<IPersonalCampaignViewModel>();
		}

		public int SegmentItem
		{
			get { return _segmentItem; }
			set { SetObservableProperty(ref _segmentItem, value); }
		}




		public string SegmentList
		{
			get { return _segmentList; }
			set { SetObservableProperty(ref _segmentList, value); }
		}
	}
}
