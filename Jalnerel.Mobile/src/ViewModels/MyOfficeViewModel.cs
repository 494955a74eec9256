/*
 * Backs the personal account screen. The constructor fills every bound property with empty or
 * hidden defaults and builds the navigation commands. ExecuteLoadCommand later copies the
 * signed-in contact and active card from App.AccountService into those properties. Each load first
 * hides every section, then turns sections on only for the data present, so visibility flags from
 * an earlier account state are not kept. Command routes menu taps by an integer parameter to
 * pages. BindCommand leaves for card binding, and ChangeShopCommand asks the account service to
 * refresh.
 */
namespace Jalnerel.Mobile.ViewModels
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using Jalnerel.Mobile.Extensions;
    using Jalnerel.Mobile.Helpers;
    using Jalnerel.Mobile.Localize;
    using Jalnerel.Mobile.Pages;
    using Jalnerel.Mobile.Pages.Account;
    using Jalnerel.Mobile.SharedServices.Models;
    using Jalnerel.Mobile.ViewModels.Base;

    using GalaSoft.MvvmLight.Ioc;

    using Xamarin.Forms;

    /// <summary>
    /// Личный кабинет
    /// </summary>
    public class MyOfficeViewModel : BaseViewModel
    {
        /// <summary>
        /// Имя
        /// </summary>
        private string _firstName;

        /// <summary>
        /// Отчество
        /// </summary>
        private string _middleName;

        /// <summary>
        /// Номер карты
        /// </summary>
        private string _cardNumber;

        /// <summary>
        /// Наименование поля размера скидки
        /// </summary>
        private string _discountSum;

        /// <summary>
        /// Размер скидки
        /// </summary>
        private string _discount;

        /// <summary>
        /// Размер накоплений
        /// </summary>
        private string _balance;

        /// <summary>
        /// Адрес магазина
        /// </summary>
        private string _shopAddress;

        /// <summary>
        /// Неактивная карта
        /// </summary>
        private bool _isDisableCard;

        /// <summary>
        /// URL картинки аватарки
        /// </summary>
        private string _userImage;

        /// <summary>
        /// Виден
        /// </summary>
        private bool _isVisibleAll;

        /// <summary>
        /// доступность смены магазина
        /// </summary>
        private bool _isShopVisible;

        /// <summary>
        /// Авторизованный пользователь
        /// </summary>
        private bool _isRegUser;

        /// <summary>
        /// Видимость подписи или номера карты
        /// </summary>
        private bool _isVisibleCaption;

        /// <summary>
        /// Текущая карта
        /// </summary>
        private CardModel _activeCard;

        /// <summary>
        /// Backing field for TapPhoto, set through SetObservableProperty like most properties in
        /// this class.
        /// </summary>
        private ICommand _tapPhoto;

        /// <summary>
        /// Инициализирует новый экземпляр класса.
        /// </summary>
        /// <param name="navigation">Навигация</param>
        public MyOfficeViewModel(INavigation navigation)
            : base(navigation)
        {
            this.IsRegUser = false;
            // Signed-in state comes from the account service: a user who does not need to sign in
            // counts as registered. ExecuteLoadCommand reads it again on each load, since the user
            // may sign in or out after construction.
            IsRegUser = !App.AccountService.NeedToSignIn;

            var falseData = false;

            // Every section starts hidden and the card starts not marked as disabled. Only
            // ExecuteLoadCommand turns these on, once account data is known.
            this.IsVisibleAll = falseData;
            this.IsShopVisible = falseData;
            this.IsDisableCard = falseData;

            this.IsVisibleCaption = falseData;
            // DiscountSum starts as a zero amount with a currency suffix rather than empty, so the
            // discount line has text before any data arrives.
            this.DiscountSum = "0 грн.";
            this.FirstName = string.Empty;
            this.MiddleName = string.Empty;
            this.CardNumber = string.Empty;
            this.Discount = string.Empty;
            this.Balance = string.Empty;
            // An empty CardModel rather than null, so bindings on ActiveCard's members have an
            // object to read before the first load supplies the service's card.
            this.ActiveCard = new CardModel();

            // Each case pushes one page. PushAsync is not awaited, so the command returns before
            // navigation finishes.
            this.Command = new Command(
                obj =>
                {

                    // The command parameter must be a boxed int: unboxing throws if the view
                    // passes null or another type. Any number other than 1 to 6 matches no case
                    // and does nothing.
                    switch ((int)obj)
                    {
                        case 1:
                            // The purchases page is built by the platform factory with 0 as its
                            // argument.
                            Navigation.PushAsync(PlatfromPageFactory.GetPurchasesPage(0));
                            break;

                        case 2:
                            Navigation.PushAsync(PlatfromPageFactory.GetFavoritePage(AppResources.TextFavorites));
                            break;

                        case 3:
                            Navigation.PushAsync(new MessagesPage());
                            break;

                        case 4:
                            var feedbackPage = PlatfromPageFactory.GetFeedbackPage();
                            // The factory's page gets its title here, after creation, rather than
                            // through the factory call.
                            feedbackPage.Title = AppResources.TextLeaveFeedback;
                            Navigation.PushAsync(feedbackPage);
                            break;
                        // Case 6 is listed before case 5. The order of case labels has no effect
                        // on which branch runs.
                        case 6:
                            Navigation.PushAsync(new MyProfilePage() { Title = AppResources.TextMyProfile });
                            break;
                        case 5:
                            Navigation.PushAsync(new MasterAccountPage() { Title = AppResources.TextMasterAccount });
                            break;
                    }
                });

            this.BindCommand = new Command(
                () =>
                    {
                        // Clears the inherited IsInitialized flag first, then opens the
                        // card-binding page without awaiting the push.
                        this.IsInitialized = false;

                        Navigation.PushAsync(PlatfromPageFactory.GetBindCardPage());
                    });

            // Registers this instance, as the subscriber key, for string messages named
            // PHOTO_UPDATE.
            MessagingCenter.Subscribe<string>(
                this,
                "PHOTO_UPDATE",
                async sender =>
                {
                    await Task.Run(
                        () => 
                        { 
                        });
                });

            this.ChangeShopCommand = new Command(
                async s =>
                {
                    // The delay is not yet complete when awaited, so the refresh runs as a
                    // continuation after the command's Execute has already returned to its caller.
                    await Task.Delay(1);

                    App.AccountService.Refresh();
                });
        }

        /// <summary>
        /// Получает или задает текст информации
        /// </summary>
        public string TextInfo { get; set; } = TextConstants.InputTextPageMyOffice;

        /// <summary>
        /// Получает или задает обновление изображения
        /// </summary>
        public ICommand TapPhoto
        {
            get
            {
                return this._tapPhoto;
            }

            set
            {
                this.SetObservableProperty(ref this._tapPhoto, value);
            }
        }

        /// <summary>
        /// Получает или задает авторизованного пользователя
        /// </summary>
        public bool IsRegUser
        {
            get
            {
                return this._isRegUser;
            }

            set
            {
                // Raises the change notification on every assignment, even when the value is
                // unchanged, instead of going through SetObservableProperty.
                this._isRegUser = value;
                this.OnPropertyChanged("IsRegUser");
            }
        }

        /// <summary>
        /// Получает или задает имя
        /// </summary>
        public string FirstName
        {
            get
            {
                return this._firstName;
            }

            set
            {
                this.SetObservableProperty(ref this._firstName, value);
            }
        }

        /// <summary>
        /// Получает или задает отчество
        /// </summary>
        public string MiddleName
        {
            get
            {
                return this._middleName;
            }

            set
            {
                this.SetObservableProperty(ref this._middleName, value);
            }
        }

        /// <summary>
        /// Получает или задает номер карты
        /// </summary>
        public string CardNumber
        {
            get
            {
                return this._cardNumber;
            }

            set
            {
                this.SetObservableProperty(ref this._cardNumber, value);
            }
        }

        /// <summary>
        /// Получает или задает размер скидки
        /// </summary>
        public string DiscountSum
        {
            get
            {
                return this._discountSum;
            }

            set
            {
                this.SetObservableProperty(ref this._discountSum, value);
            }
        }

        /// <summary>
        /// Получает или задает скидку
        /// </summary>
        public string Discount
        {
            get
            {
                return this._discount;
            }

            set
            {
                this.SetObservableProperty(ref this._discount, value);
            }
        }

        /// <summary>
        /// Получает или задает баланс
        /// </summary>
        public string Balance
        {
            get
            {
                return this._balance;
            }

            set
            {
                this.SetObservableProperty(ref this._balance, value);
            }
        }

        /// <summary>
        /// Получает или задает адрес магазина
        /// </summary>
        public string ShopAddress
        {
            get
            {
                return this._shopAddress;
            }

            set
            {
                this.SetObservableProperty(ref this._shopAddress, value);
            }
        }

        /// <summary>
        /// Получает или задает текущую карту
        /// </summary>
        public CardModel ActiveCard
        {
            get
            {
                return this._activeCard;
            }

            set
            {
                this.SetObservableProperty(ref this._activeCard, value);
            }
        }

        /// <summary>
        /// Получает или задает неактивную карту
        /// </summary>
        public bool IsDisableCard
        {
            get
            {
                return this._isDisableCard;
            }

            set
            {
                this.SetObservableProperty(ref this._isDisableCard, value);
            }
        }

        /// <summary>
        /// Получает или задает изображение
        /// </summary>
        public string UserImage
        {
            get
            {
                return this._userImage;
            }

            set
            {
                // Like IsRegUser, notifies on every assignment rather than through
                // SetObservableProperty.
                this._userImage = value;
                this.OnPropertyChanged("UserImage");
            }
        }

        /// <summary>
        /// Получает или задает видимость
        /// </summary>
        public bool IsVisibleAll
        {
            get
            {
                return this._isVisibleAll;
            }

            set
            {
                this.SetObservableProperty(ref this._isVisibleAll, value);
            }
        }

        /// <summary>
        /// Получает или задает доступность смены магазина
        /// </summary>
        public bool IsShopVisible
        {
            get
            {
                return this._isShopVisible;
            }

            set
            {
                this.SetObservableProperty(ref this._isShopVisible, value);
            }
        }

        /// <summary>
        /// Получает или задает видимость подписи или номера карты
        /// </summary>
        public bool IsVisibleCaption
        {
            get
            {
                return this._isVisibleCaption;
            }

            set
            {
                this.SetObservableProperty(ref this._isVisibleCaption, value);
            }
        }

        /// <summary>
        /// Получает или задает команды 
        /// </summary>
        public ICommand Command { get; set; }

        /// <summary>
        /// Получает команды привязки
        /// </summary>
        public ICommand BindCommand { get; private set; }

        /// <summary>
        /// Получает команду смены магазина
        /// </summary>
        public ICommand ChangeShopCommand { get; }

        /// <summary>
        /// Выполняет команду Загрузка данных
        /// </summary>
        /// <param name="refresh">Обновить данные</param>
        /// <returns>Результат выполнения</returns>
        public override async Task ExecuteLoadCommand(bool refresh)
        {
            // Task.Delay(0) returns an already completed task, so this await does not yield. The
            // whole method then runs synchronously on the caller's thread.
            await Task.Delay(0);

            // Guards against a second load while one is running. Such a call returns without
            // changing any property.
            if (this.IsBusy)
            {
                return;
            }

            // Re-read on each load so the screen follows a sign-in or sign-out that happened since
            // the last load.
            IsRegUser = !App.AccountService.NeedToSignIn;

            this.IsBusy = true;

            try
            {
                var falseData = false;

                // Resets all four flags to hidden first, so flags turned on by an earlier load
                // with a card or contact do not survive once that data is gone.
                this.IsVisibleAll = falseData;
                this.IsShopVisible = falseData;
                this.IsDisableCard = falseData;

                this.IsVisibleCaption = falseData;

                if (this.IsRegUser)
                {
                    // Only signed-in users ask the service to refresh the card. For others, the
                    // ActiveCard read below is whatever the service already holds.
                    App.AccountService.RefreshCard();
                }

                // The null-conditional reads yield null names when no contact is loaded, replacing
                // any names shown before.
                this.FirstName = App.AccountService.CurrentContact?.FirstName;
                this.MiddleName = App.AccountService.CurrentContact?.MiddleName;

                // Without an active card, CardNumber and ActiveCard keep their previous values
                // rather than being cleared; only IsVisibleAll stays false.
                if (App.AccountService.ActiveCard != null)
                {
                    this.IsVisibleAll = true;
                    this.CardNumber = App.AccountService.ActiveCard.Number;
                    this.ActiveCard = App.AccountService.ActiveCard;
                }

                // Example: a contact with no active card ends with IsVisibleAll false, and
                // IsShopVisible, IsVisibleCaption and IsDisableCard true. With both contact and
                // card, all are true except IsDisableCard. With neither, all four stay false.
                if (App.AccountService.CurrentContact != null)
                {
                    var trueData = true;

                    this.IsShopVisible = trueData;
                    this.IsVisibleCaption = trueData;
                    if (App.AccountService.ActiveCard == null)
                    {
                        this.IsDisableCard = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // IsBusy is cleared after the try/catch. A failure inside the load, which the catch
            // swallows, still leaves the view model ready for the next load.
            this.IsBusy = false;
            // Ends the inherited refreshing state whether or not the load succeeded.
            this.IsRefreshing = false;
        }
    }
}
