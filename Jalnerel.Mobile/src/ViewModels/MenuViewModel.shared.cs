/*
 * Runs the side menu of the root page. The constructor builds the header cells, the menu entries
 * and the commands, and most commands pass a MenuType to MainPage.NavigateAsync, so MainPage must
 * be set before any of them runs. Sign-in state from App.AccountService decides which entries are
 * visible, what the header shows and whether LogoutCommand opens the login page or signs the user
 * out. MessagingCenter messages rebuild the header after a photo update and clear
 * App.DroidLoginPage after authentication. ExecuteLoadCommand refreshes the login text and the
 * partner data on a background task.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Helpers;
using GalaSoft.MvvmLight.Views;
using Jalnerel.Mobile.ViewModels.Base;
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.Enums;
using Jalnerel.Mobile.Pages;
using Jalnerel.Mobile.Plugins.Files;
using Jalnerel.Mobile.Services;

namespace Jalnerel.Mobile.ViewModels
{
	public class MenuViewModel : BaseViewModel
	{
		/// <summary>
		/// These option labels are read from AppResources once, when the type is first initialized.
		/// </summary>
		public static readonly string Cancel = AppResources.TextCancel;
		public static readonly string PhoneCamera = AppResources.TextCamera;
		public static readonly string PhoneGallery = AppResources.TextGallery;

		/// <summary>
		/// Set from outside this class; the navigation commands dereference it each time they run.
		/// </summary>
		public RootPage MainPage;
		private int _personalProposalCount;
		private string _textLogin;
		private ICommand _tapPhoto;

		public ICommand _logoutCommand;

		private MenuModel _topTitleLogoCell;
		private MenuModel _menuMyCard;
		private MenuModel _myCouponMenuModel;
		private ObservableCollection<MenuModel> _mainMenu;
		private PartnerDataModel _partnerData;

		public MenuViewModel(INavigation navigation = null) : base (navigation)
		{
			Title = string.Empty;
			MainText = string.Empty;
			TextLogin = string.Empty;
			PartnerData = new PartnerDataModel();
			MyCouponsCommand = new Command(async () =>
			{
				await MainPage.NavigateAsync(MenuType.MyCoupons);
			});
			TestCommand = new Command(async () =>
			{
				await MainPage.NavigateAsync(MenuType.MyOffice);
			});
			CardCommand = new Command(async () =>
			{
				await MainPage.NavigateAsync(MenuType.MyCard);
			});

			// Only on Android, the login page is built ahead of use on a background task, and the
			// result is not kept here.
			if(Device.OS == TargetPlatform.Android)
				Task.Factory.StartNew (() => PlatfromPageFactory.GetLoginPage (false));

			MessagingCenter.Subscribe<string>(this, "AUTHENTICATED", sender =>
				{
					App.DroidLoginPage = null;
				});

			// Replaces the whole header cell so that bindings get a new object. The description is
			// the first and middle name when signed in and empty otherwise, and the image is reset
			// to "noprofile.png".
			MessagingCenter.Subscribe<string> (this, "PHOTO_UPDATE", (obj) => {
				TopTitleLogoCell = new MenuModel () {
					Title = AppResources.TextMyOffice,
					Description = App.AccountService.NeedToSignIn? string.Empty : App.AccountService.CurrentContact.FirstName + " " + App.AccountService.CurrentContact.MiddleName,
					ImgUrl = "noprofile.png",
					Menu = MenuType.MyOffice
				};
			});

			PersonalProposalCount = 0;

			UrlCommand = new Command(() =>
				{
					// With a null or empty rules URL, the command does nothing.
					if (!string.IsNullOrEmpty(PartnerData.ProgramRulesUrl))
					{
						DependencyService.Get<IShowUrl>().OpenUrl(PartnerData.ProgramRulesUrl);
					}
				});

			LogoutCommand = new Command(async (r) =>
				{
					// Guards against re-entry, so a second tap while the first one is still
					// awaiting returns at once. Both exit paths below clear the flag.
					if (isOpening)
						return;
					isOpening = true;

					MainPage.IsPresented = false;
					// When signed out, the command works as a login entry and opens the login page
					// modally.
					if (App.AccountService.NeedToSignIn)
					{
						var loginPage = PlatfromPageFactory.GetLoginPage(false);
						loginPage.Title = string.Empty;
						loginPage.Icon = new FileImageSource()
							{
								File = "shops.png"
							};
						await Navigation.PushModalAsync(new Pages.Base.ImageBaseNavigationPage(Navigation
							, loginPage));
						isOpening = false;
						return;
					}

					// When signed in, it signs out and moves to Stocks behind a loading indicator,
					// then shows the login page without animation.
					DialogService.ShowLoading();
					App.AccountService.SignOut();

					await MainPage.NavigateAsync(MenuType.Stocks);
					DialogService.HideLoading();

                    await Navigation.PushModalAsync(new Pages.Base.ImageBaseNavigationPage(Navigation
						, PlatfromPageFactory.GetLoginPage(false)), false);

					// This task is started but not awaited, so isOpening is cleared before the
					// image and login text are reset.
					new Task(() =>
					{
						App.AccountService.UserImage = "noprofile.png";
						TextLogin = App.AccountService.NeedToSignIn ? AppResources.TextSignUp : AppResources.TextSignOut;
					}).Start();
					isOpening = false;
				});
			// Builds the same header as the PHOTO_UPDATE handler.
			TopTitleLogoCell = new MenuModel()
			{
				Title = AppResources.TextMyOffice,
                Description = App.AccountService.NeedToSignIn ? string.Empty : App.AccountService.CurrentContact.FirstName + " " + App.AccountService.CurrentContact.MiddleName,
				ImgUrl = "noprofile.png",
				Menu = MenuType.MyOffice
			};
			// Its Menu is MyOffice, so passing it to MenuCommand goes to MyOffice, or to the login
			// path when signed out.
			MenuMyCard = new MenuModel()
				{
					Title = AppResources.TextMyCard,
					ImgUrl = "ic_small_card_sale.png",
					Menu = MenuType.MyOffice
				};
			MyCouponMenuModel = new MenuModel()
				{
					Title = "Мои купоны",
					ImgUrl = "coupon.png",
					Menu = MenuType.MyCoupons
				};

			// IsVisibleItem is worked out once, here. Entries that need an account stay hidden
			// when the view model is created while signed out, even if the user signs in later.
			var ret = new ObservableCollection<MenuModel>();
			ret.Add(new MenuModel()
				{Title = AppResources.MenuItemPromotions, ImgUrl = "ic_label_white.png", Menu = MenuType.Stocks});
			ret.Add(new MenuModel()
			{
				Title = AppResources.TextCheques,
				ImgUrl = "ic_cart_white.png",
				Menu = MenuType.Purchases,
				IsVisibleItem = !App.AccountService.NeedToSignIn
			});
			ret.Add(new MenuModel()
			{
				Title = "Купоны",
				ImgUrl = "coupon.png",
				Menu = MenuType.Coupons,
				IsVisibleItem = !App.AccountService.NeedToSignIn
			});
			ret.Add(new MenuModel()
			{
				Title = AppResources.MenuItemPersonalDiscount,
				ImgUrl = "ic_small_card_sale.png",
				Menu = MenuType.PersonalDiscount,
				IsVisibleItem = !App.AccountService.NeedToSignIn
			});
			ret.Add(new MenuModel()
				{Title = AppResources.MenuItemsShops, ImgUrl = "ic_store_white.png", Menu = MenuType.Shops});
			ret.Add(new MenuModel()
			{
				Title = AppResources.MenuRateShop,
				ImgUrl = "ic_rate_store_white.png",
				Menu = MenuType.Rates,
				IsVisibleItem = !App.AccountService.NeedToSignIn
			});
			ret.Add(new MenuModel()
				{Title = AppResources.TextQAnswers, ImgUrl = "question_select.png", Menu = MenuType.FAQ});
			MainMenu = ret;

			MenuCommand = new Command(async (s) =>
				{
					if (s == null)
						return;
					var menu = s as MenuModel;
					// MyOffice needs an account, so when signed out it is sent to LogoutCommand,
					// which shows the login page.
					if (menu.Menu == MenuType.MyOffice && App.AccountService.NeedToSignIn)
					{
						LogoutCommand.Execute(null);
						return;
					}
					await MainPage.NavigateAsync(menu.Menu);
				});

			MenuTopCommand = new Command(async (obj) =>
				{
					if (obj == null)
						return;
					// The parameter's text must match a MenuType name, for example "Shops" gives
					// MenuType.Shops; any other text makes Enum.Parse throw.
					var menutype = (MenuType)Enum.Parse(typeof (MenuType), obj.ToString());
					await MainPage.NavigateAsync(menutype);
				});
		}

		/// <summary>
		/// Uses the saved "profile{Id}.png" path when GetPath returns a non-empty string, and the
		/// "noprofile.png" path otherwise. That path is returned only while UserImage is still
		/// "noprofile.png"; any other UserImage wins. For example, with Id 7 and UserImage
		/// "noprofile.png", a non-empty path for "profile7.png" is returned.
		/// </summary>
		public static string GetPhoto()
		{
			string profileImage;
			if (App.AccountService.CurrentContact != null)
			{
				if (DependencyService.Get<ISaveAndLoad>().GetPath("profile" + App.AccountService.CurrentContact.Id + ".png") != string.Empty)
				{
					profileImage = DependencyService.Get<ISaveAndLoad>().GetPath("profile" + App.AccountService.CurrentContact.Id + ".png");
				}
				else
					profileImage = DependencyService.Get<ISaveAndLoad>().GetPath("noprofile.png");
			}
			else
				profileImage = DependencyService.Get<ISaveAndLoad>().GetPath("noprofile.png");
			return App.AccountService.UserImage == "noprofile.png" && !string.IsNullOrEmpty(profileImage)?
				profileImage:App.AccountService.UserImage;
		}

		public int PersonalProposalCount
		{
			get { return _personalProposalCount; }
			set { SetObservableProperty (ref _personalProposalCount, value, "PersonalProposalCount"); }
		}

		public string TextLogin
		{
			get { return _textLogin; }
			set{ SetObservableProperty (ref _textLogin, value, "TextLogin"); }
		}

		public ICommand TapPhoto
		{
			get { return _tapPhoto; }
			set { SetObservableProperty (ref _tapPhoto, value, "TapPhoto");}
		}

		public ICommand LogoutCommand { get; set; }
		public ICommand UrlCommand { get; set; }

		public string MainText { get; set; }

		/// <summary>
		/// Raises PropertyChanged on every assignment, including from the PHOTO_UPDATE handler.
		/// </summary>
		public MenuModel TopTitleLogoCell 
		{ 
			get { return _topTitleLogoCell;}
			set
			{
				_topTitleLogoCell = value;
				OnPropertyChanged ("TopTitleLogoCell");
			} 
		}

		public MenuModel MenuMyCard
		{
			get { return _menuMyCard; }
			set { SetObservableProperty (ref _menuMyCard, value, "MenuMyCard"); }
		}

		public ICommand TestCommand { get; set; }
		public ICommand CardCommand { get; set; }

		public MenuModel MyCouponMenuModel
		{
			get { return _myCouponMenuModel; }
			set { SetObservableProperty (ref _myCouponMenuModel, value, "MyCouponMenuModel"); }
		}

		public ObservableCollection<MenuModel> MainMenu
		{
			get {return _mainMenu;} 
			set 
			{
				_mainMenu = value;
				OnPropertyChanged ("MainMenu");
			}
		}

		public ICommand MenuCommand { get; set; }

		public PartnerDataModel PartnerData
		{
			get { return _partnerData; }
			set { SetObservableProperty (ref _partnerData, value, "PartnerData"); }
		}

		public ICommand MenuTopCommand { get; set; }
		public ICommand MyCouponsCommand { get; set; }

		/// <summary>
		/// The refresh is started but not awaited, so the returned task does not wait for it, and
		/// the setters run on a background thread.
		/// </summary>
		public override async Task ExecuteLoadCommand(bool refresh)
		{
			Task.Factory.StartNew(() =>
				{
					TextLogin = App.AccountService.NeedToSignIn ? AppResources.TextSignUp : AppResources.TextSignOut;
					PartnerData = App.AccountService.GetPartnerData();
					Title = string.Empty;
					MainText = string.Empty;
				});
		}

		/// <summary>
		/// Re-entry flag that LogoutCommand sets and clears.
		/// </summary>
		protected bool isOpening;
	}
}
