/*
 * Keeps the signed-in customer's account state for the mobile client and runs the remote account
 * operations behind it. Sign-in, social sign-in and registration write the returned session and
 * contact ids into the shared sessionState from BaseService. Setup (reached directly or through
 * Refresh) then loads the contact, the first usable card, the dashboard and the bound social
 * accounts into properties. Every stored property except AddNotificationByRegistration lives in
 * the cache service under a fixed string key. Most later calls read the ids back from
 * sessionState, so they need a completed sign-in. Profile edits follow one pattern: fetch the
 * contact, change fields, post the update, then reload CurrentContact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared.Enums;
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using Interfaces.Customer;
using Jalnerel.Data.Models;
using Jalnerel.Mobile.Helpers;
using Jalnerel.Mobile.SharedServices.Enums;
using Jalnerel.Mobile.SharedServices.Cache;
using Jalnerel.Mobile.SharedServices.Models;
using Jalnerel.Mobile.SharedServices.Shop;
using Jalnerel.SocialLib;
using Jalnerel.SocialLib.Enums;
using Jalnerel.Mobile.SharedServices.News;
using PartnerDataModel = Jalnerel.Mobile.SharedServices.Models.PartnerDataModel;
using PartnerModel = Jalnerel.Mobile.SharedServices.Models.PartnerModel;

namespace Jalnerel.Mobile.SharedServices.Account
{
    /// <summary>
    /// Account facade over the customer repositories. Derived flags such as NeedToSignIn and
    /// NeedChooseCity are computed from cached values, so clearing a cached entry also changes what
    /// these flags report.
    /// </summary>
    public class AccountService : BaseService, IAccountService
    {
        /// <summary>
        /// Handles login, logout, registration and password updates, each keyed by the session and
        /// contact ids that the sign-in methods store in sessionState.
        /// </summary>
        private readonly IIdentityCustomerRepository _identityOdataRepository;
        private readonly IUserCustomerRepository _userCustomerRepository;
        private readonly ICardCustomerRepository _cardCustomerRepository;
        /// <summary>
        /// Reads and writes the contact record and binds cards, shops, addresses and social
        /// accounts to it; most profile edits go through its GetOne and Update pair.
        /// </summary>
        private readonly IContactCustomerRepository _contactCustomerRepository;
        private readonly IChildCustomerRepository _childCustomerRepository;
        private readonly IDashboardCustomerRepository _dashboardCustomerRepository;
        private readonly IOrgUnitCustomerRepository _orgUnitCustomerRepository;
        private readonly ISocialAccountCustomerRepository _socialAccountCustomerRepository;
        private readonly IRegionCustomerRepository _regionCustomerRepository;
        private readonly IPartnerDataCustomerRepository _partnerDataCustomerRepository;
        private readonly IPartnerCustomerRepository _partnerCustomerRepository;

        /// <summary>
        /// Backing store for nearly all account properties, and the wrapper through which many
        /// repository calls are made via GetData and PostData.
        /// </summary>
        private readonly ICacheService _cacheService;
        private readonly IShopsService _shopsService;
        private readonly IMasterAccountCustomerRepository _masterAccountCustomerRepository;
        private readonly IManagedProductGroupCustomerRepository _managedProductGroupCustomerRepository;

        /// <summary>
        /// Only stores the injected dependencies; the session monitor goes to BaseService, which
        /// exposes it here as sessionState.
        /// </summary>
        public AccountService(IIdentityCustomerRepository identityOdataRepository,
            IDashboardCustomerRepository dashboardCustomerRepository,
            ISocialAccountCustomerRepository socialAccountCustomerRepository,
            IOrgUnitCustomerRepository orgUnitCustomerRepository,
            IChildCustomerRepository childCustomerRepository,
            IShopsService shopsService, IRegionCustomerRepository regionCustomerRepository, IUserCustomerRepository userCustomerRepository,
            ICardCustomerRepository cardCustomerRepository, IContactCustomerRepository contactCustomerRepository, ISessionStateMonitor sessionStateMonitor, ICacheService cacheService,
            IMasterAccountCustomerRepository masterAccountCustomerRepository, 
            IManagedProductGroupCustomerRepository managedProductGroupCustomerRepository, IPartnerDataCustomerRepository partnerDataCustomerRepository,
            IPartnerCustomerRepository partnerCustomerRepository)
            :base(sessionStateMonitor)
        {
            _identityOdataRepository = identityOdataRepository;
            _userCustomerRepository = userCustomerRepository;
            _cardCustomerRepository = cardCustomerRepository;
            _contactCustomerRepository = contactCustomerRepository;
            _dashboardCustomerRepository = dashboardCustomerRepository;
            _orgUnitCustomerRepository = orgUnitCustomerRepository;
            _socialAccountCustomerRepository = socialAccountCustomerRepository;
            _regionCustomerRepository = regionCustomerRepository;
            _shopsService = shopsService;
            _cacheService = cacheService;
            _childCustomerRepository = childCustomerRepository;
            _masterAccountCustomerRepository = masterAccountCustomerRepository;
            _managedProductGroupCustomerRepository = managedProductGroupCustomerRepository;
            _partnerDataCustomerRepository = partnerDataCustomerRepository;
            _partnerCustomerRepository = partnerCustomerRepository;
            if (String.IsNullOrWhiteSpace(UserImage))
            {
                UserImage = "noprofile.png";
            }
        }

        /// <summary>
        /// Plain auto-property held only in this instance, unlike the other account properties,
        /// which are stored in the cache service.
        /// </summary>
        public bool? AddNotificationByRegistration { get; set; }

        /// <summary>
        /// Null means no signed-in contact; NeedToSignIn reports exactly that. Setup and
        /// RefreshContact fill it, and SignOut clears it.
        /// </summary>
        public ContactModel CurrentContact
        {
            get { return _cacheService.Get<ContactModel>("CurrentContact"); }
            set { _cacheService.Put("CurrentContact", value); }
        }

        public string UserImage
        {
            get
            {
                // A missing or blank cached value falls back to the default picture name, so the
                // getter never returns null or whitespace.
                string o = _cacheService.Get<string>("UserImage");
                return !String.IsNullOrWhiteSpace(o) ? o : "noprofile.png";
            }
            set { _cacheService.Put<string>("UserImage", value); }
        }

        /// <summary>
        /// Social accounts bound to the current contact, as last loaded by RefreshSocialAccount.
        /// </summary>
        public IEnumerable<Models.SocialAccount> BindedSocialAccountList
        {
            get { return _cacheService.Get<IEnumerable<Models.SocialAccount>>("BindedSocialAccountList"); }
            set
            {
                if (value != null)
                {
                    // ToArray runs the deferred Select from GetAllSocialAccountsByContact once, so
                    // the cache holds a concrete array rather than a query that would call the
                    // repository again. A null value is ignored, which leaves the earlier list in
                    // place.
                    _cacheService.Put("BindedSocialAccountList", value.ToArray());
                }
            }
        }

        public bool NeedChooseCity
        {
            // True until a region has been stored, which makes choosing a city a precondition for
            // region-dependent screens.
            get { return CurrentRegion == null; }
        }

        public bool NeedToSignIn { get { return CurrentContact == null; } }

        public Jalnerel.Data.Models.Region CurrentRegion
        {
            get { return _cacheService.Get<Jalnerel.Data.Models.Region>("CurrentRegion"); }
            set { _cacheService.Put("CurrentRegion", value); }
        }

        public ShopDetail CurrentShop
        {
            get { return _cacheService.Get<ShopDetail>("CurrentShop"); }
            set { _cacheService.Put("CurrentShop", value); }
        }

        public CustomerDashboardModel CustomerDashboard
        {
            get { return _cacheService.Get<CustomerDashboardModel>("CustomerDashboard"); }
            set { _cacheService.Put("CustomerDashboard", value); }
        }

        public string CardNumber
        {
            get { return _cacheService.Get<string>("CardNumber"); }
            set { _cacheService.Put<string>("CardNumber", value); }
        }

        public string CodeWord
        {
            get { return _cacheService.Get<string>("CodeWord"); }
            set { _cacheService.Put<string>("CodeWord", value); }
        }

        /// <summary>
        /// Both discount totals are ints read with Get&lt;int&gt;; what an absent key returns
        /// depends on the cache service.
        /// </summary>
        public int TotalDiscountSum
        {
            get { return _cacheService.Get<int>("TotalDiscountSum"); }
            set { _cacheService.Put<int>("TotalDiscountSum", value); }
        }

        public int TotalDiscountPercent
        {
            get { return _cacheService.Get<int>("TotalDiscountPercent"); }
            set { _cacheService.Put<int>("TotalDiscountPercent", value); }
        }

        public ShopDetail FavoriteShop
        {
            get { return _cacheService.Get<ShopDetail>("FavoriteShop"); }
            set { _cacheService.Put<ShopDetail>("FavoriteShop", value); }
        }

        /// <summary>
        /// Holds the first card whose status is Active, Blocked or Mislaid, not only cards in
        /// Active status. GetAllAdditionalCards and the additional-card methods read its master
        /// account fields and expect it to be set.
        /// </summary>
        public CardModel ActiveCard
        {
            get { return _cacheService.Get<CardModel>("ActiveCard"); }
            set { _cacheService.Put("ActiveCard", value); }
        }

        public CardModel BlockedCard
        {
            get { return _cacheService.Get<CardModel>("BlockedCard"); }
            set { _cacheService.Put("BlockedCard", value); }
        }

        public IEnumerable<Child> Children
        {
            get { return _cacheService.Get<IEnumerable<Child>>("Children"); }
            set { _cacheService.Put("Children", value); }
        }

        /// <summary>
        /// Signs in with a social network id; the type is narrowed to a byte for the request.
        /// Returns null when the repository returns nothing or the status is not Ok. Exceptions
        /// from the repository are not caught here, unlike in SignIn.
        /// </summary>
        public SignInResult SignInBySocial(string socialId, int type, string token)
        {
            var loginResult = _identityOdataRepository.AdvancedSocialLogin(new SocialLoginInputParameter
            {
                SocialId = socialId,
                SocialType = (byte)type
            });

            if (loginResult == null)
            {
                return null;
            }

            // Both an Ok status and a non-null entity are required before the session is updated;
            // otherwise the existing session state is left unchanged.
            if (loginResult.ResultInfo.Status == (int)ResultStatus.Ok && loginResult.Entity != null)
            {
                // Storing the ids here is what lets later calls such as Refresh or Setup find the
                // session; the returned SignInResult only mirrors them.
                sessionState.Update(loginResult.Entity.SessionId, loginResult.Entity.Id);
                return new SignInResult
                {
                    SessionId = loginResult.Entity.SessionId,
                    ContactId = loginResult.Entity.Id
                };
            }

            return null;
        }

        /// <summary>
        /// Phone-or-email login. Every failure, including thrown exceptions, is reported the same
        /// way as a rejected password, by returning null.
        /// </summary>
        public SignInResult SignIn(string login, string password)
        {
            try
            {
                var loginResult = _identityOdataRepository.AdvancedPhoneEmailLogin(new PhoneOrEmailLoginInputParameter
                {
                    PhoneOrEmail = login,
                    Password = password
                });
                // The null-conditional chain turns a null loginResult into a failed comparison
                // rather than a NullReferenceException.
                if (loginResult?.ResultInfo.Status == (int)ResultStatus.Ok && loginResult?.Entity != null)
                {
                    sessionState.Update(loginResult.Entity.SessionId, loginResult.Entity.Id);
                    return new SignInResult
                    {
                        SessionId = loginResult.Entity.SessionId,
                        ContactId = loginResult.Entity.Id
                    };
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reloads all account data for the stored session. Does nothing unless both the session id
        /// and the user id are present.
        /// </summary>
        public void Refresh()
        {
            if (sessionState == null || !sessionState.SessionId.HasValue)
            {
                return;
            }

            if (sessionState.UserId == null || !sessionState.UserId.HasValue)
            {
                return;
            }

            // Setup writes the same ids back into sessionState and then refetches the contact,
            // card, dashboard and social accounts.
            Setup(sessionState.SessionId.Value, sessionState.UserId.Value);
        }

        /// <summary>
        /// Loads the current contact's children straight from the repository, with no caching, and
        /// wraps each one in a ChildModel.
        /// </summary>
        public IEnumerable<ChildModel> ChildrenGetAllByContact()
        {
            var childrenList = _childCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId);
            // The Select is deferred, so each enumeration of the result builds new ChildModel
            // objects from the fetched list.
            return childrenList.Select(p => new ChildModel(p));
        }

        /// <summary>
        /// Replaces the contact's children on the server. CurrentContact must be loaded first,
        /// because its HasChildrenCode is read before anything else.
        /// </summary>
        public void UpdateChildren(IEnumerable<ChildModel> childrenList)
        {
            //проверяем заполнил ли клиент список своих детей 
            if (CurrentContact.HasChildrenCode != (int)HasChildrenCode.NoInformation)
            {
                // The same cache key, built as the prefix plus "session-user", is used by every
                // contact-edit method in this class. forceToNetwork is set, and an empty Contact
                // is given as the default value.
                var contact = _cacheService.GetData(string.Format("DataGetUpdateContactGetOneFormat{0}", string.Format("{0}-{1}", sessionState?.SessionId, (sessionState?.UserId).Value)),
                    () => _contactCustomerRepository.GetOne(sessionState?.SessionId, (sessionState?.UserId).Value),
                    forceToNetwork: true,
                    defaultValue: new Contact(),
                    metroParking: true);

                // The fetched contact is reset to NoInformation and posted back before the child
                // list is sent.
                contact.HasChildrenCode = (int)HasChildrenCode.NoInformation;

                _cacheService.PostData<object>(() => _contactCustomerRepository.Update(sessionState?.SessionId, contact));

                // Reloads CurrentContact so the cached HasChildrenCode matches what was just
                // posted.
                RefreshContact();
            }

            // Copies only BirthDate, GenderCode, Id and Name from each ChildModel into the Child
            // entities the update parameter expects.
            var newChildrenList = new List<Child>();

            foreach (var child in childrenList)
            {
                newChildrenList.Add(new Child
                {
                    BirthDate = child.BirthDate,
                    GenderCode = child.GenderCode,
                    Id = child.Id,
                    Name = child.Name
                });
            }

            // Called directly, not through PostData, so any exception from the repository reaches
            // the caller.
            _contactCustomerRepository.UpdateChildren(new ContactUpdateChildrenInputParameter
            {
                SessionId = sessionState.SessionId,
                ContactId = sessionState.UserId,
                Children = newChildrenList
            });
        }

        /// <summary>
        /// Loads the whole account for a session. Each part is fetched in turn with direct
        /// repository calls; a failure in one call stops the later ones, and the properties already
        /// set keep their new values.
        /// </summary>
        public void Setup(Guid sessionId, Guid contactId)
        {
            sessionState.Update(sessionId, contactId);
            // The ids are checked after Update rather than taken from the arguments, so nothing is
            // loaded unless the session state actually holds both.
            if (!sessionState.SessionId.HasValue || !sessionState.UserId.HasValue)
            {
                return;
            }

            // Statuses that count as a usable card. The same list appears in RefreshCard and
            // GetAllAdditionalCards.
            var cardStatus = new[]
            {
                (int)CardStatus.Active, (int)CardStatus.Blocked, (int)CardStatus.Mislaid
            };
            // The contact is fetched without a null check before it is wrapped in a ContactModel.
            var contact = _contactCustomerRepository.GetOne(sessionId, contactId);
            CurrentContact = new ContactModel(contact);

            //card
            var card = _cardCustomerRepository.GetAllByContact(sessionId, contactId)
                .FirstOrDefault(p => cardStatus.Contains(p.StatusCode));
            // Repository order decides the result. Given cards with statuses [Closed, Blocked,
            // Active], the Blocked card is chosen, because it is the first whose status is in the
            // list.
            ActiveCard = card != null ? new CardModel(card) : null;

            //dashboard
            CustomerDashboard d =_dashboardCustomerRepository.GetOne(sessionId, contactId);
            // A null dashboard from the repository clears the cached dashboard instead of leaving
            // the previous one.
            CustomerDashboard = d != null
                ? new CustomerDashboardModel(d)
                : null;

            // Last step of the load; it replaces BindedSocialAccountList with a list fetched fresh
            // from the network.
            RefreshSocialAccount();
        }

        /// <summary>
        /// Returns a profile photo URL from the first Facebook or Vkonakte account in list order.
        /// Accounts of any other type are skipped. It falls back to the same default name that
        /// UserImage uses.
        /// </summary>
        public string GetSocialUserImage(IEnumerable<Models.SocialAccount> bindedSocialAccountList)
        {
            foreach (var bindedSocialAccount in bindedSocialAccountList)
            {
                switch (bindedSocialAccount.Type)
                {
                    case SocialType.Facebook:
                        // .Result blocks the calling thread until the network request for the
                        // 100x100 Normal-size picture finishes.
                        return Factory.Create(Social.Facebook).GetPhotoProfileUrlByUser(PictureSize.Normal, 100, 100, bindedSocialAccount.Id).Result;
                    case SocialType.Vkonakte:
                        return Factory.Create(Social.Vk).GetPhotoProfileUrlByUser(PictureSize.Normal, 100, 100, bindedSocialAccount.Id).Result;
                }
            }
            return "noprofile.png";
        }

        /// <summary>
        /// Ends the session remotely and then clears the local session and key account entries.
        /// CurrentRegion, FavoriteShop, CardNumber, CodeWord, Children and the social account list
        /// are left in the cache.
        /// </summary>
        public void SignOut()
        {
            // The logout lambda reads sessionState when it runs.
            _cacheService.PostData(() =>
            {
                _identityOdataRepository.Logout(new LogoutInputParameter
                    {
                    Id = sessionState.UserId,
                        SessionId = sessionState.SessionId
                    });
            }, false);

            // Clearing the ids here makes Refresh and BindShop return early and makes NeedToSignIn
            // true once CurrentContact is cleared below.
            sessionState.Update(null, null);
            CurrentContact = null;
            CustomerDashboard = null;
            ActiveCard = null;
        }

        /// <summary>
        /// Starts phone registration and returns the repository's entity string, or null. Two
        /// specific service error codes are turned into a marker string, so callers can tell an
        /// existing account apart from other failures.
        /// </summary>
        public string StartRegisterWhithPhone(string phone, out string errorout)
        {
            // The out value stays empty on success and on unrecognized errors; it is set only for
            // the known existing-account codes.
            errorout = string.Empty;
            try
            {
                var result = _identityOdataRepository.RequestAdvancedPhoneEmailRegistration(new AdvancedPhoneEmailRegistrationInputParameter
                {
                    MobilePhone = phone,
                });

                return result != null ? result.Entity : null;
            }

            catch (Exception ex)
            {
                var error = VictoriaLKExceptions.GetODataError(ex);
                // For code "101027", both the out parameter and the return value become
                // "AlreadyExists101027". Any other error code, or an exception that carries no
                // service error, gives null.
                if (error?.Error?.Code == "101027" || error?.Error?.Code == "100966")
                {
                    errorout = "AlreadyExists" + error?.Error?.Code;
                    return "AlreadyExists" + error?.Error?.Code;
                }
                return null;
            }
        }

        /// <summary>
        /// Reloads ActiveCard with the same status filter and first-match rule as Setup, without
        /// touching the contact or dashboard.
        /// </summary>
        public void RefreshCard()
        {
            var cardStatus = new[]
            {
                (int)CardStatus.Active, (int)CardStatus.Blocked, (int)CardStatus.Mislaid
            };
            var card = _cardCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId)
                .FirstOrDefault(p => cardStatus.Contains(p.StatusCode));
            ActiveCard = card != null
                ? new CardModel(card)
                : null;
        }

        /// <summary>
        /// Adjusts the cached balance only, without calling the server. With a balance of 500 and a
        /// sum of 120, the stored card ends with 380. A negative sum increases the balance, and no
        /// lower bound is applied.
        /// </summary>
        public void DecreaseBalance(decimal sum)
        {
            var card = ActiveCard;
            if (card == null)
                return;
            card.ActiveBalance -= sum;
            // The card is stored back through the setter, so the cache holds the card with the
            // changed balance.
            ActiveCard = card;
        }

        /// <summary>
        /// Confirms registration with the token and code. SessionId.Value throws
        /// InvalidOperationException if no session id is stored.
        /// </summary>
        public string ConfirmPhoneRegister(string token, string code)
        {
            var result = _cacheService.PostData(() => _identityOdataRepository.CheckSmsForRegistration(new ConfirmMobilePhoneInputParameter
            {
                Token = token,
                Code = code,
                SessionId = sessionState.SessionId.Value
            }), false);

            return result.Entity;
        }

        /// <summary>
        /// Finishes phone registration. On a non-null result, it stores the new session, loads the
        /// full account through Refresh, and returns the new contact id.
        /// </summary>
        public Guid? EndRegisterWhithPhone(PhoneEmailRegisterInputParameter param)
        {
            var result = _cacheService.PostData(() => _identityOdataRepository.AdvancedPhoneEmailRegister(param));

            if (result != null)
            {
                // Refresh reads these ids back, so this update has to come first for the account
                // load to run.
                sessionState.Update(result.Entity.SessionId, result.Entity.Id);
                Refresh();
                return result.Entity.Id;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Starts password recovery for a phone number or email and returns the result's entity
        /// string; result is dereferenced without a null check.
        /// </summary>
        public string RequestPasswordChange(string phoneOrEmail)
        {
            var result = _cacheService.PostData(() => _userCustomerRepository.RequestPasswordChange(new RequestPasswordChangeInputParameter
            {
                PhoneOrEmail = phoneOrEmail
            }), false);

            return result.Entity;
        }

        /// <summary>
        /// Checks a temporary password against the recovery token with a direct repository call and
        /// returns the entity string.
        /// </summary>
        public string ValidateTempPassword(string temporaryPassword, string token)
        {
            var result = _userCustomerRepository.ValidateTempPassword(new ValidateTempPasswordInputParameter
            {
                TemporaryPassword = temporaryPassword,
                Token = token
            });
            return result.Entity;
        }

        /// <summary>
        /// Sets the new password for a recovery token; nothing is returned, so success can't be
        /// seen from this method.
        /// </summary>
        public void ChangePassword(string password, string token)
        {
            _cacheService.PostData<object>(() => _userCustomerRepository.ChangePassword(new ChangePasswordInputParameter
            {
                Password = password,
                Token = token
            }));
        }

        /// <summary>
        /// Makes the given shop the contact's favorite, then caches its details. Requires a user
        /// id; a missing session id throws at SessionId.Value.
        /// </summary>
        public void BindShop(Guid shopId)
        {
            if (sessionState == null)
            {
                return;
            }

            if (sessionState.UserId == null || !sessionState.UserId.HasValue)
            {
                return;
            }

            if (sessionState.UserId == null || !sessionState.UserId.HasValue)
            {
                return;
            }

            _cacheService.PostData<object>(() => _contactCustomerRepository.BindOrgUnit(new BindOrgUnitInputParameter
            {
                Id = sessionState.UserId.Value,
                OrgUnitId = shopId,
                SessionId = sessionState.SessionId.Value
            }));

            // Set even though the bind result is not inspected, so FavoriteShop reflects the
            // request rather than a confirmed server change.
            FavoriteShop = GetFavoriteById(shopId);
        }

        /// <summary>
        /// Shop details are cached per shop id. An empty ShopDetail is given as the default value.
        /// </summary>
        private ShopDetail GetFavoriteById(Guid shopId)
        {
            return _cacheService.GetData(string.Format("DataGetGetFavoriteByIdGetOneFormat{0}", string.Format("{0}", shopId)),
                    () => _shopsService.GetOne(shopId),
                    defaultValue: new ShopDetail(),
                    metroParking: true);
        }

        /// <summary>
        /// Requests a change to a new mobile number; both stored ids are required, and the entity
        /// string it returns is given to the caller.
        /// </summary>
        public string RequestMobilePhoneUpdate(string newNumber)
        {
            var result = _contactCustomerRepository.RequestMobilePhoneUpdate(new RequestSmsInputParameter
            {
                Id = sessionState.UserId.Value,
                MobilePhone = newNumber,
                SessionId = sessionState.SessionId.Value
            });
            return result.Entity;
        }

        /// <summary>
        /// Changes the password and reports success as a bool. After an Ok status, it signs in
        /// again with the contact's mobile phone and the new password.
        /// </summary>
        public bool UpdatePassword(string oldPassword, string newPassword)
        {
            // PostData<object> returns object, so the result is cast back. A null result stays
            // null, which the check below handles.
            var result = (BaseResult<Identity, ResultInfo>)_cacheService.PostData<object>(() =>
                _identityOdataRepository.UpdatePassword(new UpdatePasswordInputParameter
                {
                    Id = sessionState.UserId.Value,
                    SessionId = sessionState.SessionId.Value,
                    OldPassword = oldPassword,
                    Password = newPassword
                }));

            if (result != null && result.ResultInfo.Status == (int)ResultStatus.Ok)
            {
                // The SignIn result is not checked; if the new login fails, SignIn returns null
                // and the session state is left unchanged, while this method still returns true.
                SignIn(CurrentContact.MobilePhone, newPassword);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Variant with no bool result: missing ids become Guid.Empty, and no status check is made
        /// before the new sign-in.
        /// </summary>
        public void UpdatePasswordWithException(string oldPassword, string newPassword)
        {
            _cacheService.PostData<object>(() =>
                _identityOdataRepository.UpdatePassword(new UpdatePasswordInputParameter
                {
                    Id = sessionState.UserId ?? Guid.Empty,
                    SessionId = sessionState.SessionId ?? Guid.Empty,
                    OldPassword = oldPassword,
                    Password = newPassword
                }));
            // Runs SignIn on a task and blocks until it finishes, so the call still completes
            // before this method returns.
            Task.Factory.StartNew(
                () => SignIn(CurrentContact.MobilePhone, newPassword))
                .GetAwaiter().GetResult();
        }

        /// <summary>
        /// Confirms a new mobile number with a token and code. The object result is cast to
        /// BaseResult&lt;Guid, ResultInfo&gt;; a null result makes the Entity access throw.
        /// </summary>
        public Guid? ConfirmMobilePhone(string token, string code)
        {
            var result = (BaseResult<Guid, ResultInfo>)_cacheService.PostData<object>(
                () =>
                    _contactCustomerRepository.ConfirmMobilePhone(new ConfirmMobilePhoneInputParameter
                    {
                        Code = code,
                        Token = token,
                        SessionId = sessionState.SessionId.Value
                    }));

            return result.Entity;
        }

        /// <summary>
        /// Requests an email change. Service error code "101080" is returned as that string, so
        /// callers can tell it apart from the null returned for other failures.
        /// </summary>
        public string UpdateEmailAddress(string newEmail)
        {
            try
            {
                var result = _contactCustomerRepository.RequestEmailAddressUpdate(new RequestEmailAddressUpdateInputParameter
                {
                    EmailAddress = newEmail,
                    Id = sessionState.UserId.Value,
                    SessionId = sessionState.SessionId.Value
                });

                return result != null ? result.Entity : null;
            }
            catch (Exception ex)
            {
                var error = VictoriaLKExceptions.GetODataError(ex);
                if (error?.Error?.Code == "101080")
                {
                    return "101080";
                }

                return null;
            }
        }

        /// <summary>
        /// Binds a city, street and building to the contact, then reloads CurrentContact. stateId
        /// is not included in the request.
        /// </summary>
        public void UpdateAddress(Guid? stateId, Guid cityId, string street, string home)
        {
            _cacheService.PostData<object>(() => _contactCustomerRepository.BindAddress(new BindAddressInputParameter
            {
                Id = sessionState.UserId.Value,
                SessionId = sessionState.SessionId.Value,
                CityId = cityId,
                Street = street,
                Building = home
            }));
            RefreshContact();
        }

        /// <summary>
        /// Refetches the bound social accounts and replaces the cached list; a null result leaves
        /// the old list, because the setter ignores null.
        /// </summary>
        public void RefreshSocialAccount()
        {
            BindedSocialAccountList = GetAllSocialAccountsByContact();
        }

        private IEnumerable<Models.SocialAccount> GetAllSocialAccountsByContact()
        {
            // The key is fixed and not tied to a contact. forceToNetwork is set, and an empty
            // sequence is given as the default value.
            var socialList = _cacheService.GetData(
                "GetAllSocialAccountsByContact",
                () => _socialAccountCustomerRepository.GetAllByContact(sessionState.SessionId, sessionState.UserId),
                forceToNetwork: true,
                defaultValue: Enumerable.Empty<Contracts.Customer.SocialAccount>(),
                metroParking: true);

                // The numeric type is cast straight to SocialType, so a value with no matching
                // member still passes through as an unnamed enum value.
                return socialList.Select(p => new Models.SocialAccount
                {
                    Id = p.Id,
                    ContactId = p.ContactId,
                    Type = (SocialType)p.Type
                });
        }

        /// <summary>
        /// Binds a social account to the contact. A null PostData result gives false; otherwise the
        /// cached list is refetched and true is returned.
        /// </summary>
        public bool BindSocialAccount(string socialId, SocialType socialType, string token = null)
        {
            var res = _cacheService.PostData<object>(() =>
                _contactCustomerRepository.BindSocialAccount(new BindSocialAccountInputParameter
                {
                    SessionId = sessionState.SessionId,
                    Id = sessionState.UserId,
                    SocialId = socialId,
                    Type = (int)socialType
                }));

            if (res == null)
            {
                return false;
            }
            RefreshSocialAccount();
            return true;
        }

        /// <summary>
        /// Unbinds with IsForced set and always returns true, whatever PostData returns; the cached
        /// list is refetched afterwards either way.
        /// </summary>
        public bool UnbindSocialAccount(string socialId, SocialType socialType, string token = null)
        {
            // unbind
            _cacheService.PostData<object>(() =>
                    _contactCustomerRepository.UnbindSocialAccount(new UnbindSocialAccountInputParameter
                    {
                        SessionId = sessionState.SessionId,
                        Id = sessionState.UserId,
                        SocialId = socialId,
                        Type = (int)socialType,
                        IsForced = true
                    }));
            RefreshSocialAccount();
            return true;
        }

        /// <summary>
        /// Attaches a card by number and code word. Any exception, including one from the Entity
        /// access on a null result, gives null.
        /// </summary>
        public Guid? BindCard(string cardNumber, string codeWord)
        {
            try
            {
                var result = _contactCustomerRepository.BindCard(new BindContactCardInputParameter
                {
                    CardNumber = cardNumber,
                    CodeWord = codeWord,
                    SessionId = sessionState.SessionId,
                    Id = sessionState.UserId
                });
                return result.Entity;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The Guid parameter is sent as CardId. Any exception gives null, the same value as no
        /// entity.
        /// </summary>
        public Guid? BlockCard(Guid cardNumber)
        {
            try
            {
                var result = _contactCustomerRepository.BlockCard(new BlockCardInputParameter
                {
                    SessionId = sessionState.SessionId,
                    CardId = cardNumber,
                    Id = sessionState.UserId
                });
                return result.Entity;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Overwrites CurrentContact with a fresh copy from the repository. It is called after
        /// every contact edit so the cached model matches the server.
        /// </summary>
        public void RefreshContact()
        {
            var contact = _contactCustomerRepository.GetOne(sessionState.SessionId, sessionState.UserId);
            CurrentContact = new ContactModel(contact);
        }

        /// <summary>
        /// Fetch-modify-post: last name, birth date and the genter value are written onto the
        /// fetched contact, and the Update result is returned.
        /// </summary>
        public Guid? UpdateContact(string lastName, DateTime birthday, int genter)
        {
            // (sessionState?.UserId).Value throws InvalidOperationException when no user id is
            // stored, so this method needs a signed-in session.
            Contact contact = _cacheService.GetData(string.Format("DataGetUpdateContactGetOneFormat{0}", string.Format("{0}-{1}", sessionState?.SessionId, (sessionState?.UserId).Value)),
                () => _contactCustomerRepository.GetOne(sessionState?.SessionId, (sessionState?.UserId).Value),
                forceToNetwork: true,
                defaultValue: new Contact(),
                metroParking: true);
            contact.LastName = lastName;
            contact.BirthDate = birthday;
            contact.GenderCode = genter;

            // The object returned by PostData is unboxed to Guid?; a null result gives null, and
            // an unrelated type would throw InvalidCastException.
            var result = (Guid?)_cacheService.PostData<object>(() => _contactCustomerRepository.Update(sessionState?.SessionId, contact));
            RefreshContact();
            return result;
        }

        /// <summary>
        /// Same fetch-modify-post pattern as UpdateContact; only CodeWord changes, and the CodeWord
        /// cache property is not updated here.
        /// </summary>
        public Guid? UpdateCodeWord(string newCodeWord)
        {
            Contact contact = _cacheService.GetData(string.Format("DataGetUpdateContactGetOneFormat{0}", string.Format("{0}-{1}", sessionState?.SessionId, (sessionState?.UserId).Value)),
                () => _contactCustomerRepository.GetOne(sessionState?.SessionId, (sessionState?.UserId).Value),
                forceToNetwork: true,
                defaultValue: new Contact(),
                metroParking: true);
            contact.CodeWord = newCodeWord;

            var result = (Guid?)_cacheService.PostData<object>(() => _contactCustomerRepository.Update(sessionState?.SessionId, contact));
            RefreshContact();
            return result;
        }

        /// <summary>
        /// Same fetch-modify-post pattern; only GenderCode is replaced before the contact is sent
        /// back.
        /// </summary>
        public Guid? UpdateGender(int genderCode)
        {
            
            Contact contact = _cacheService.GetData(string.Format("DataGetUpdateContactGetOneFormat{0}", string.Format("{0}-{1}", sessionState?.SessionId, (sessionState?.UserId).Value)),
                () => _contactCustomerRepository.GetOne(sessionState?.SessionId, (sessionState?.UserId).Value),
                forceToNetwork: true,
                defaultValue: new Contact(),
                metroParking: true);
            contact.GenderCode = genderCode;

            var result = (Guid?)_cacheService.PostData<object>(() => _contactCustomerRepository.Update(sessionState?.SessionId, contact));
            RefreshContact();
            return result;
        }

        /// <summary>
        /// Same fetch-modify-post pattern; the two permission flags are overwritten together, so
        /// callers must pass both current values.
        /// </summary>
        public Guid? UpdateAllowedNotifications(bool allowEmail, bool allowSms)
        {
            
            Contact contact = _cacheService.GetData(string.Format("DataGetUpdateContactGetOneFormat{0}", string.Format("{0}-{1}", sessionState?.SessionId, (sessionState?.UserId).Value)),
                () => _contactCustomerRepository.GetOne(sessionState?.SessionId, (sessionState?.UserId).Value),
                forceToNetwork: true,
                defaultValue: new Contact(),
                metroParking: true);
            contact.AllowEmail = allowEmail;
            contact.AllowSms = allowSms;

            var result = (Guid?)_cacheService.PostData<object>(() => _contactCustomerRepository.Update(sessionState?.SessionId, contact));
            RefreshContact();
            return result;
        }

        /// <summary>
        /// Maps the two preferences to a single communication method before posting the contact
        /// back.
        /// </summary>
        public Guid? UpdateCommunicationMethod(bool preferMail, bool preferPhone)
        {
            
            Contact contact = _cacheService.GetData(string.Format("DataGetUpdateContactGetOneFormat{0}", string.Format("{0}-{1}", sessionState?.SessionId, (sessionState?.UserId).Value)),
                () => _contactCustomerRepository.GetOne(sessionState?.SessionId, (sessionState?.UserId).Value),
                forceToNetwork: true,
                defaultValue: new Contact(),
                metroParking: true);
            // The branches cover all four inputs: (false,false) gives New, (true,true) gives
            // MailMsgPhone, phone only gives Phone, and mail only gives Email.
            if (preferMail == preferPhone && !preferMail)
            {
                contact.CommunicationMethod = (int)CommunicationMethod.New;
            }
            else
                if (preferMail == preferPhone && preferMail)
                {
                    contact.CommunicationMethod = (int)CommunicationMethod.MailMsgPhone;
                }
                else
                    if (preferPhone)
                    {
                        contact.CommunicationMethod = (int)CommunicationMethod.Phone;
                    }
                    else if (preferMail)
                    {
                        contact.CommunicationMethod = (int)CommunicationMethod.Email;
                    }

            var result = (Guid?)_cacheService.PostData<object>(() => _contactCustomerRepository.Update(sessionState?.SessionId, contact));
            RefreshContact();
            return result;
        }

        /// <summary>
        /// Lists the cards under the active card's master account that have a usable status.
        /// ActiveCard must be set, and the filter and mapping are deferred until enumerated.
        /// </summary>
        public IEnumerable<CardModel> GetAllAdditionalCards()
        {
            var cardStatus = new[]
            {
                (int)CardStatus.Active, (int)CardStatus.Blocked, (int)CardStatus.Mislaid
            };
            var resutCard = _cardCustomerRepository.GetAllByMasterAccount(sessionState.SessionId, ActiveCard.MasterAccountId)
                .Where(p => cardStatus.Contains(p.StatusCode));
            return resutCard.Select(p => new CardModel(p));
        }

        /// <summary>
        /// First step of adding a card. With no master account card type it requests a union with
        /// the active card's id. With a Full type it requests inclusion into the master account.
        /// Any other type returns null without a call.
        /// </summary>
        public string AddAdditionalCardStart(string numberCard)
        {
            string result = null;

            // The branch here must match the one in AddAdditionalCardEnd; if ActiveCard changes
            // type between the two calls, the second step uses the other repository.
            if (!ActiveCard.MasterAccountCardType.HasValue)
            {
                var res = _cacheService.PostData(() => _cardCustomerRepository.RequestUnion(new RequestCardUnionInputParameter
                {
                    CardNumber = numberCard,
                    Id = ActiveCard.Id,
                    SessionId = sessionState.SessionId
                }));

                if (res != null)
                {
                    result = res.Entity;
                }
            }
            else if (ActiveCard.MasterAccountCardType == (int)CardType.Full)
            {
                var res = _cacheService.PostData(() => _masterAccountCustomerRepository.RequestInclusion(new RequestCardInclusionInputParameter
                {
                    CardNumber = numberCard,
                    Id = ActiveCard.MasterAccountId,
                    SessionId = sessionState.SessionId
                }));
                if (res != null)
                {
                    result = res.Entity;
                }
            }
            return result;
        }

        /// <summary>
        /// Second step, with the same branching as AddAdditionalCardStart: Unite for a card with no
        /// master account type, Include for a Full master account. It returns the entity id, or
        /// null.
        /// </summary>
        public Guid? AddAdditionalCardEnd(string token, string code)
        {
            Guid? result = null;

            if (!ActiveCard.MasterAccountCardType.HasValue)
            {
                var res = _cacheService.PostData(() => _cardCustomerRepository.Unite(new UniteCardInputParameter
                {
                    Code = code,
                    Token = token,
                    SessionId = sessionState.SessionId
                }));
                if (res != null)
                {
                    result = res.Entity;
                }
            }
            else if (ActiveCard.MasterAccountCardType == (int)CardType.Full)
            {
                var res = _cacheService.PostData(() => _masterAccountCustomerRepository.Include(new IncludeCardInputParameter
                {
                    Code = code,
                    Token = token,
                    SessionId = sessionState.SessionId
                }));
                if (res != null)
                {
                    result = res.Entity;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds the collaboration value from the two bonus flags; money write-off is sent as its
        /// own field.
        /// </summary>
        public void UpdateAllowAdditionalCard(Guid cardId, bool allowMoneyWriteOff, bool allowBonusWrite, bool allowBonusOff)
        {
            int CollaborationType = 0;

            // These three tests never overlap, and when no bonus flag is set the value stays 0.
            // Example: allowBonusWrite=false and allowBonusOff=true gives 2.
            if (allowBonusWrite && allowBonusOff) CollaborationType = 3;
            if (!allowBonusWrite && allowBonusOff) CollaborationType = 2;
            if (allowBonusWrite && !allowBonusOff) CollaborationType = 1;

            try
            {
                _cardCustomerRepository.UpdateAllowances(new UpdateCardAllowancesInputParameter
                {
                    AllowMoneyWriteOff = allowMoneyWriteOff,
                    CollaborationType = CollaborationType,
                    Id = cardId,
                    MasterAccountId = ActiveCard.MasterAccountId,
                    SessionId = sessionState.SessionId,
                });
            }
            catch (Exception e)
            {
                // Exceptions go to the cache service instead of the caller, so a failed update is
                // not signalled by this method.
                _cacheService.CacheException(e);
            }
        }
        /// <summary>
        /// Replaces a card's managed product groups; as in UpdateAllowAdditionalCard, errors go to
        /// CacheException and are not rethrown.
        /// </summary>
        public void UpdateProductAdditionalCard(Guid cardId, List<ManagedProductGroup> listGroup)
        {
            try
            {
                _cardCustomerRepository.UpdateManagedProductGroups(new UpdateManagedProguctGroupsInputParameter()
                {
                    CardId = cardId,
                    ManagedProductGroups = listGroup,
                    SessionId = sessionState.SessionId
                });
            }
            catch(Exception e)
            {
                _cacheService.CacheException(e);
            }
        }

        /// <summary>
        /// Fetches a card's managed product groups straight from the repository; null means the
        /// call threw, which is distinct from an empty result.
        /// </summary>
        public IEnumerable<ManagedProductGroup> GetListManagedProductGroup(Guid cardId)
        {
            try
            {
                var result = _managedProductGroupCustomerRepository.GetAllByCard(sessionState.SessionId, cardId);
                return result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the partner banner URL, or null when no partner data comes back. refresh is
        /// passed as GetData's third argument.
        /// </summary>
        public string GetPartnerURL(bool refresh = true)
        {
            string result = null;
            // The cache key is fixed, and the partner id comes from NewsService.PartnerId.
            var partnerData = _cacheService.GetData(
                "GetPartnerURL",
                () => _partnerDataCustomerRepository.GetOne(sessionState.SessionId, NewsService.PartnerId),
                refresh);

            if (partnerData != null)
            {
                result = partnerData.BannerUrl;
            }
            return result;
        }

        /// <summary>
        /// Uncached read of the same partner data as GetPartnerURL. Any exception gives an empty
        /// PartnerDataModel instead of null.
        /// </summary>
        public PartnerDataModel GetPartnerData()
        {
            try
            {
                var result = _partnerDataCustomerRepository.GetOne(sessionState.SessionId, NewsService.PartnerId);
                return new PartnerDataModel(result);
            }
            catch (Exception)
            {
                return new PartnerDataModel();
            }
        }

        /// <summary>
        /// Cached under a fixed key, with an empty Partner given as the default value; the result
        /// is always wrapped in a new PartnerModel.
        /// </summary>
        public PartnerModel GetPartner()
        {
            var partner = _cacheService.GetData(
                    "GetPartner",
                    () => _partnerCustomerRepository.GetOne(sessionState.SessionId, NewsService.PartnerId),
                    defaultValue: new Partner());

            return new PartnerModel(partner);
        }
    }
}
