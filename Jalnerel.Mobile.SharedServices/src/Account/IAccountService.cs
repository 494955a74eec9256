using System;
using System.Collections.Generic;
using Contracts.Customer;
using Contracts.Shared.Parameters;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.SharedServices.Models;

namespace Jalnerel.Mobile.SharedServices.Account
{
    /// <summary>
    /// Contract for the signed-in customer's session, profile, cards and social bindings. The
    /// comments below state only what the signatures show.
    /// </summary>
    public interface IAccountService
    {
        /// <summary>
        /// Признак добавления уведомлений при регистрации
        /// </summary>
        bool? AddNotificationByRegistration { get; set; }

        /// <summary>
        /// Проверка, активен ли логин
        /// </summary>
        bool NeedToSignIn { get; }

        /// <summary>
        /// Флаг необходимости выбора города
        /// </summary>
        bool NeedChooseCity { get; }

        /// <summary>
        /// Текущий пользователь
        /// </summary>
        ContactModel CurrentContact { get; }

        /// <summary>
        /// Текущий регион
        /// </summary>
        Data.Models.Region CurrentRegion { get; set; }
        /// <summary>
        /// The current shop and the favourite shop are separate settable slots, so changing one
        /// does not change the other.
        /// </summary>
        ShopDetail CurrentShop { get; set; }
        ShopDetail FavoriteShop { get; set; }
        CustomerDashboardModel CustomerDashboard { get; set; }
        /// <summary>
        /// Read-only here, so the active card cannot be assigned through this contract. RefreshCard
        /// is the way to reload it.
        /// </summary>
        CardModel ActiveCard { get; }

        /// <summary>
        /// Имя файла изображения или Url для картинки, загруженной из соцсети
        /// </summary>
        string UserImage { get; set; }

        /// <summary>
        /// Список привязанных аккаунтов соцсети
        /// </summary>
        IEnumerable<Models.SocialAccount> BindedSocialAccountList { get; set; }

        /// <summary>
        /// Reloads BindedSocialAccountList.
        /// </summary>
        void RefreshSocialAccount();

        /// <summary>
        /// Password sign-in. SignInBySocial is the alternative that returns the same SignInResult
        /// type.
        /// </summary>
        SignInResult SignIn(string login, string password);
        /// <summary>
        /// Restores a session from ids that are already known, with no login call.
        /// </summary>
        void Setup(Guid sessionId, Guid contactId);
        void SignOut();
        void RefreshCard();

        /// <summary>
        /// Lowers the cached active card's bonus balance by sum, after a purchase paid with bonuses.
        /// </summary>
        void DecreaseBalance(decimal sum);
        void RefreshContact();

        /// <summary>
        /// Step one of phone registration. The returned token feeds ConfirmPhoneRegister, and
        /// failures are reported through the error out parameter.
        /// </summary>
        string StartRegisterWhithPhone(string phone, out string error);
        /// <summary>
        /// Step two: pairs the token from StartRegisterWhithPhone with the code the user entered.
        /// </summary>
        string ConfirmPhoneRegister(string token, string code);
        /// <summary>
        /// Final step. The result is nullable, so callers must handle a null Guid.
        /// </summary>
        Guid? EndRegisterWhithPhone(PhoneEmailRegisterInputParameter param);

        Guid? UpdateCodeWord(string newCodeWord);
        Guid? UpdateGender(int genderCode);

        IEnumerable<ChildModel> ChildrenGetAllByContact();
        void UpdateChildren(IEnumerable<ChildModel> childrenList);

        /// <summary>
        /// Password recovery runs as a chain: the token returned here goes to ValidateTempPassword,
        /// and its result goes on to ChangePassword.
        /// </summary>
        string RequestPasswordChange(string phoneOrEmail);
        string ValidateTempPassword(string temporaryPassword, string token);
        void ChangePassword(string password, string token);
        SignInResult SignInBySocial(string socialId, int type, string Token);
        void BindShop(Guid shopId);
        /// <summary>
        /// The returned token is passed, together with the code, to ConfirmMobilePhone.
        /// </summary>
        string RequestMobilePhoneUpdate(string newNumber);
        Guid? ConfirmMobilePhone(string token, string code);
        string UpdateEmailAddress(string newEmail);
        void UpdateAddress(Guid? stateId, Guid cityId, string street, string home);

        /// <summary>
        /// Связать аккаунт соц. сети c контактом.
        /// </summary>
        /// <param name="socialId">Id учетной записи в соц.сети</param>
        /// <param name="socialType">Тип соц. сети </param>
        /// <param name="token">Авторизационный токен</param>
        /// <returns></returns>
        bool BindSocialAccount(string socialId, Enums.SocialType socialType, string token = null);

        /// <summary>
        /// Отвязать аккаунт соц.сети от текущего контакта
        /// </summary>
        /// <param name="socialId">Id учетной записи в соц.сети</param>
        /// <param name="socialType">Тип соц. сети </param>
        /// <param name="token">Авторизационный токен</param>
        /// <returns></returns>
        bool UnbindSocialAccount(string socialId, Enums.SocialType socialType, string token = null);

        /// <summary>
        /// The Guid? results in this contract can be null, so callers must test before use.
        /// </summary>
        Guid? BindCard(string cardNumber, string codeWord);
        /// <summary>
        /// The parameter is a Guid even though it is named cardNumber, whereas BindCard takes the
        /// number as a string.
        /// </summary>
        Guid? BlockCard(Guid cardNumber);
        void Refresh();

        /// <summary>
        /// Возвращает имя файла картинки или Url для картинки в зависимости от наличия и используемой соц. сети
        /// </summary>
        /// <param name="bindedSocialAccountList"></param>
        /// <returns></returns>
        string GetSocialUserImage(IEnumerable<Models.SocialAccount> bindedSocialAccountList);
        Guid? UpdateContact(string firstName, DateTime birthday, int genter);
        Guid? UpdateAllowedNotifications(bool allowEmail, bool allowSms);
        Guid? UpdateCommunicationMethod(bool allowEmail, bool allowSms);
        /// <summary>
        /// Returns a bool result. UpdatePasswordWithException has no return value, so the outcome
        /// of that variant is not reported through a result.
        /// </summary>
        bool UpdatePassword(string oldPassword, string newPassword);
        void UpdatePasswordWithException(string oldPassword, string newPassword);

        IEnumerable<CardModel> GetAllAdditionalCards();

        /// <summary>
        /// Two-step add of an additional card. The returned token and a code go to
        /// AddAdditionalCardEnd.
        /// </summary>
        string AddAdditionalCardStart(string numberCard);

        Guid? AddAdditionalCardEnd(string token, string code);

        /// <summary>
        /// Sets three independent permission flags on an additional card.
        /// </summary>
        void UpdateAllowAdditionalCard(Guid cardId, bool allowMoneyWriteOff, bool allowBonusWrite, bool allowBonusOff);

        IEnumerable<ManagedProductGroup> GetListManagedProductGroup(Guid cardId);

        void UpdateProductAdditionalCard(Guid cardId, List<ManagedProductGroup> listGroup);

        /// <summary>
        /// refresh defaults to true, so a call with no argument passes true.
        /// </summary>
        string GetPartnerURL(bool refresh = true);

        PartnerDataModel GetPartnerData();

        PartnerModel GetPartner();
    }
}
