// Stand-in for the club's OData backend, written for this project.
// The operations by "Set/Operation", the error codes, and the account side: sign-in, registration, passwords,
// profile, social accounts, children, cards and the master account.
using System;
using System.Collections.Generic;
using System.Linq;
using Contracts.Customer;
using Contracts.Shared;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LoyaltyServer
{
    public partial class Handlers
    {
        public const string SessionNotFound = "100001", WrongPassword = "100030", UserNotFound = "100031",
            WrongCode = "100050", TokenNotFound = "100051", NotEnoughBonuses = "100070", BadRequest = "100400",
            NotFound = "100404", CardNotExist = "100047", CardNotFound = "100963", CardNotOwned = "100420",
            CardBlocked = "100962", CardBound = "100964", CardInMasterAccount = "100965", PhoneTaken = "101027",
            EmailTaken = "101061", PhoneAndEmailTaken = "300001", SocialNotLinked = "100021", SocialNotFound = "102012",
            SocialTaken = "100022", EmailInUse = "101080", ListNameTaken = "100314";

        private static readonly Dictionary<string, string> Errors = new Dictionary<string, string>
        {
            { SessionNotFound, "сессия не найдена" },
            { WrongPassword, "Неверный логин или пароль" },
            { UserNotFound, "Участник с таким телефоном или адресом электронной почты не найден" },
            { WrongCode, "Неверный код подтверждения" },
            { TokenNotFound, "Запрос не найден или уже выполнен" },
            { NotEnoughBonuses, "Недостаточно бонусов на карте" },
            { BadRequest, "Неверные параметры запроса" },
            { NotFound, "Объект не найден" },
            { CardNotExist, "Карта с таким номером и кодовым словом не существует" },
            { CardNotFound, "Карта не найдена" },
            { CardNotOwned, "Карта не найдена среди карт участника" },
            { CardBlocked, "Карта заблокирована" },
            { CardBound, "Карта уже привязана к другому участнику" },
            { CardInMasterAccount, "Карта уже входит в мастер-счёт" },
            { PhoneTaken, "Телефонный номер уже зарегистрирован для другой карты" },
            { "100966", "Телефонный номер уже подтверждён другим участником" },
            { EmailTaken, "Текущий адрес электронной почты уже зарегистрирован для другой карты" },
            { PhoneAndEmailTaken, "Телефонный номер и адрес электронной почты уже зарегистрированы" },
            { SocialNotLinked, "Аккаунт социальной сети не привязан к участнику" },
            { SocialNotFound, "Аккаунт социальной сети не найден" },
            { SocialTaken, "Аккаунт социальной сети уже привязан к другому участнику" },
            { EmailInUse, "Адрес электронной почты уже используется" },
            { ListNameTaken, "Список покупок с таким названием уже существует" }
        };

        private readonly ClubState s;
        private readonly Dictionary<string, Func<Call, Reply>> map = new Dictionary<string, Func<Call, Reply>>(StringComparer.OrdinalIgnoreCase);

        public Handlers(ClubState state)
        {
            s = state;
            AccountOperations();
            CardOperations();
            ShopOperations();
        }

        public static string Text(string code)
        {
            string text;
            return Errors.TryGetValue(code, out text) ? text : "Неизвестная ошибка";
        }

        /// <summary>Runs one operation under the state's lock; business errors become the OData error answer.</summary>
        public Reply Invoke(string key, JObject parameters)
        {
            Func<Call, Reply> handler;
            if (!map.TryGetValue(key, out handler)) return Reply.Error(404, "404", "Операция " + key + " не найдена");
            try
            {
                lock (s.Sync) return handler(new Call(parameters));
            }
            catch (ODataException e)
            {
                return Reply.Error(400, e.Code, e.Message);
            }
            catch (Exception e) when (e is JsonException || e is FormatException || e is ArgumentException || e is InvalidCastException)
            {
                return Reply.Error(400, BadRequest, Text(BadRequest));
            }
        }

        private void On(string key, Func<Call, Reply> handler)
        {
            map[key] = handler;
        }

        private static ODataException Fail(string code)
        {
            return new ODataException(code);
        }

        private static string Required(Call c, string name)
        {
            var text = c.Text(name);
            if (string.IsNullOrWhiteSpace(text)) throw Fail(BadRequest);
            return text.Trim();
        }

        /// <summary>The contact of the request's session; the all-zero, empty or unknown session fails.</summary>
        private Guid Me(Call c)
        {
            Guid contactId;
            var sessionId = c.SessionId;
            if (sessionId == null || sessionId == Guid.Empty || !s.Sessions.TryGetValue(sessionId.Value, out contactId)) throw Fail(SessionNotFound);
            return contactId;
        }

        /// <summary>The session's contact, which must be the one the request names (when it names one).</summary>
        private Contact Own(Call c, Guid? contactId)
        {
            var me = Me(c);
            if (contactId != null && contactId != me) throw Fail(SessionNotFound);
            var contact = s.Contact(me);
            if (contact == null) throw Fail(SessionNotFound);
            return contact;
        }

        private Identity NewSession(Guid contactId)
        {
            var sessionId = Guid.NewGuid();
            s.Sessions[sessionId] = contactId;
            return new Identity { SessionId = sessionId, Id = contactId };
        }

        /// <summary>The pending request named by Token, of the given kind.</summary>
        private Pending Take(Call c, string kind)
        {
            Pending pending;
            var token = c.Text("Token");
            if (token == null || !s.Pendings.TryGetValue(token, out pending) || pending.Kind != kind) throw Fail(TokenNotFound);
            return pending;
        }

        /// <summary>Checks the code sent for the pending request; on success the request is used up.</summary>
        private void Confirm(Call c, Pending pending, string codeName)
        {
            if ((c.Text(codeName) ?? string.Empty).Trim() != pending.Code) throw Fail(WrongCode);
            s.Pendings.Remove(c.Text("Token"));
        }

        private Contact Login(string phoneOrEmail)
        {
            return phoneOrEmail != null && phoneOrEmail.Contains("@") ? s.ContactByEmail(phoneOrEmail) : s.ContactByPhone(phoneOrEmail);
        }

        private void AccountOperations()
        {
            On("Identity/AdvancedPhoneEmailLogin", c =>
            {
                string password;
                var contact = Login(c.Text("PhoneOrEmail"));
                if (contact == null || !s.Passwords.TryGetValue(contact.Id, out password) || password != c.Text("Password")) throw Fail(WrongPassword);
                return Reply.Entity(NewSession(contact.Id));
            });
            On("Identity/AdvancedSocialLogin", c =>
            {
                var socialId = c.Text("SocialId");
                if (string.IsNullOrEmpty(socialId)) throw Fail(SocialNotFound);
                var link = s.SocialAccounts.FirstOrDefault(a => a.Id == socialId && a.Type == c.Int("SocialType"));
                if (link == null) throw Fail(SocialNotLinked);
                return Reply.Entity(NewSession(link.ContactId));
            });
            On("Identity/Logout", c =>
            {
                if (c.SessionId != null) s.Sessions.Remove(c.SessionId.Value);
                return Reply.Entity(null);
            });
            On("Identity/UpdatePassword", c =>
            {
                var contact = Own(c, c.Id("Id"));
                if (s.Passwords[contact.Id] != c.Text("OldPassword")) throw Fail(WrongPassword);
                s.Passwords[contact.Id] = Required(c, "Password");
                return Reply.Entity(new Identity { SessionId = c.SessionId.Value, Id = contact.Id });
            });

            // Registration: request (SMS code sent), check the code (second token), register with that token.
            On("Identity/RequestAdvancedPhoneEmailRegistration", c =>
            {
                var phone = Required(c, "MobilePhone");
                var email = c.Text("EmailAddress");
                var phoneTaken = s.ContactByPhone(phone) != null;
                var emailTaken = s.ContactByEmail(email) != null;
                if (phoneTaken && emailTaken) throw Fail(PhoneAndEmailTaken);
                if (phoneTaken) throw Fail(PhoneTaken);
                if (emailTaken) throw Fail(EmailTaken);
                var code = s.SendCode("SMS", phone, "код регистрации");
                return Reply.Value(s.AddPending(new Pending { Kind = "registration", Code = code, Phone = phone, Email = email }));
            });
            On("Identity/CheckSmsForRegistration", c =>
            {
                var pending = Take(c, "registration");
                Confirm(c, pending, "Code");
                return Reply.Value(s.AddPending(new Pending { Kind = "registration-confirmed", Phone = pending.Phone, Email = pending.Email }));
            });
            On("Identity/AdvancedPhoneEmailRegister", c =>
            {
                var pending = Take(c, "registration-confirmed");
                var email = c.Text("EmailAddress") ?? pending.Email;
                if (s.ContactByPhone(pending.Phone) != null) throw Fail(PhoneTaken);
                if (s.ContactByEmail(email) != null) throw Fail(EmailTaken);
                var contact = new Contact
                {
                    Id = Guid.NewGuid(),
                    FirstName = c.Text("FirstName"),
                    LastName = c.Text("LastName"),
                    MiddleName = c.Text("MiddleName"),
                    BirthDate = c.Date("BirthDate"),
                    GenderCode = c.Int("GenderCode"),
                    MobilePhone = pending.Phone,
                    Login = pending.Phone,
                    EmailAddress = email,
                    MobilePhoneVerified = true,
                    AllowNotification = c.Bool("AllowNotification"),
                    AllowEmail = c.Bool("AllowEmail"),
                    AllowSms = c.Bool("AllowSms"),
                    CommunicationMethod = c.Token("CommunicationMethod")?.ToObject<int?>(),
                    RegistrationDate = DateTime.Now,
                    PartnerId = s.Partner?.Id
                };
                var password = Required(c, "Password");
                var number = c.Text("CardNumber");
                var card = string.IsNullOrWhiteSpace(number) ? NewCard(contact) : FindCard(number);
                Bind(card, contact, c.Text("CodeWord"));
                s.Contacts.Add(contact);
                s.Passwords[contact.Id] = password;
                s.Pendings.Remove(c.Text("Token"));
                return Reply.Entity(NewSession(contact.Id));
            });

            // Password recovery: a temporary password by SMS or e-mail, then a second token to set the new one.
            On("User/RequestPasswordChange", c =>
            {
                var login = Required(c, "PhoneOrEmail");
                var contact = Login(login);
                if (contact == null) throw Fail(UserNotFound);
                var byEmail = login.Contains("@");
                var code = s.SendCode(byEmail ? "E-mail" : "SMS", byEmail ? contact.EmailAddress : contact.MobilePhone, "временный пароль");
                return Reply.Value(s.AddPending(new Pending { Kind = "password", Code = code, ContactId = contact.Id }));
            });
            On("User/ValidateTempPassword", c =>
            {
                var pending = Take(c, "password");
                Confirm(c, pending, "TemporaryPassword");
                return Reply.Value(s.AddPending(new Pending { Kind = "password-confirmed", ContactId = pending.ContactId }));
            });
            On("User/ChangePassword", c =>
            {
                var pending = Take(c, "password-confirmed");
                var contact = s.Refresh(s.Contact(pending.ContactId));
                s.Passwords[contact.Id] = Required(c, "Password");
                s.Pendings.Remove(c.Text("Token"));
                var identity = NewSession(contact.Id);
                return Reply.Entity(new User { SessionId = identity.SessionId, Id = contact.Id, Login = contact.MobilePhone, Fullname = contact.FullName, PartnerId = s.Partner?.Id });
            });

            // Profile.
            On("Contact/Get", c => Reply.One(s.Refresh(Own(c, c.Id("Id")))));
            On("CustomerDashboard/Get", c =>
            {
                var contact = s.Refresh(Own(c, c.Id("Id")));
                var cards = s.CardsOf(contact.Id).Where(x => x.StatusCode == ClubState.Active).ToList();
                return Reply.One(new CustomerDashboard
                {
                    Id = contact.Id,
                    FullName = contact.FullName,
                    FirstName = contact.FirstName,
                    LastName = contact.LastName,
                    MiddleName = contact.MiddleName,
                    CampaignCount = s.Campaigns.Count(x => x.IsActive) + s.PersonalCampaigns.Count(x => x.IsActive && x.ContactId == contact.Id),
                    BonusCount = cards.Sum(x => x.ActiveBalance),
                    MoneyCount = cards.Sum(x => x.MoneyBalance)
                });
            });
            On("Contact/Update", c =>
            {
                var entity = c.Object<Contact>("Entity");
                if (entity == null) throw Fail(BadRequest);
                var contact = Own(c, entity.Id);
                contact.FirstName = entity.FirstName;
                contact.LastName = entity.LastName;
                contact.MiddleName = entity.MiddleName;
                contact.BirthDate = entity.BirthDate;
                contact.GenderCode = entity.GenderCode;
                contact.FamilyStatusCode = entity.FamilyStatusCode;
                contact.HasChildrenCode = entity.HasChildrenCode;
                contact.CodeWord = entity.CodeWord;
                contact.AllowEmail = entity.AllowEmail;
                contact.AllowSms = entity.AllowSms;
                contact.AllowPhone = entity.AllowPhone;
                contact.AllowNotification = entity.AllowNotification;
                contact.CommunicationMethod = entity.CommunicationMethod;
                return Reply.Value(contact.Id);
            });
            On("Contact/RequestMobilePhoneUpdate", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var phone = Required(c, "MobilePhone");
                var other = s.ContactByPhone(phone);
                if (other != null && other.Id != contact.Id) throw Fail(PhoneTaken);
                var code = s.SendCode("SMS", phone, "код смены телефона");
                return Reply.Value(s.AddPending(new Pending { Kind = "phone", Code = code, ContactId = contact.Id, Phone = phone }));
            });
            On("Contact/ConfirmMobilePhone", c =>
            {
                var pending = Take(c, "phone");
                var contact = Own(c, pending.ContactId);
                Confirm(c, pending, "Code");
                contact.MobilePhone = pending.Phone;
                contact.MobilePhoneVerified = true;
                return Reply.Value(contact.Id);
            });
            On("Contact/RequestEmailAddressUpdate", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var email = Required(c, "EmailAddress");
                var other = s.ContactByEmail(email);
                if (other != null && other.Id != contact.Id) throw Fail(EmailInUse);
                contact.RequestedForUpdateEmailAddress = email;
                var code = s.SendCode("E-mail", email, "код подтверждения адреса");
                return Reply.Value(s.AddPending(new Pending { Kind = "email", Code = code, ContactId = contact.Id, Email = email }));
            });
            On("Contact/BindAddress", c =>
            {
                var contact = Own(c, c.Id("Id"));
                contact.CityId = c.Id("CityId");
                contact.StateId = c.Id("StateId");
                contact.Street = c.Text("Street");
                contact.Building = c.Text("Building");
                return Reply.Value(contact.Id);
            });
            On("Contact/BindOrgUnit", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var unit = s.OrgUnits.FirstOrDefault(o => o.Id == c.Id("OrgUnitId"));
                if (unit == null) throw Fail(NotFound);
                contact.PreferredOrgUnitId = unit.Id;
                return Reply.Value(contact.Id);
            });

            // Social accounts and children.
            On("Contact/BindSocialAccount", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var socialId = Required(c, "SocialId");
                var link = s.SocialAccounts.FirstOrDefault(a => a.Id == socialId && a.Type == c.Int("Type"));
                if (link != null && link.ContactId != contact.Id) throw Fail(SocialTaken);
                if (link == null) s.SocialAccounts.Add(new SocialAccount { Id = socialId, Type = c.Int("Type"), ContactId = contact.Id });
                return Reply.Value(contact.Id);
            });
            On("Contact/UnbindSocialAccount", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var socialId = c.Text("SocialId");
                if (s.SocialAccounts.RemoveAll(a => a.Id == socialId && a.Type == c.Int("Type") && a.ContactId == contact.Id) == 0) throw Fail(SocialNotFound);
                return Reply.Value(contact.Id);
            });
            On("SocialAccount/GetAllByContact", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                return Reply.Set(s.SocialAccounts.Where(a => a.ContactId == contact.Id));
            });
            On("Contact/UpdateChildren", c =>
            {
                // The list replaces the contact's children: an empty Id is a new child, a missing one is removed.
                var contact = Own(c, c.Id("ContactId"));
                var given = c.Object<List<Child>>("Children") ?? new List<Child>();
                s.Children.RemoveAll(x => x.ContactId == contact.Id && given.All(g => g.Id != x.Id));
                foreach (var child in given)
                {
                    var known = s.Children.FirstOrDefault(x => x.ContactId == contact.Id && x.Id == child.Id);
                    if (known == null)
                    {
                        known = new Child { Id = Guid.NewGuid(), ContactId = contact.Id };
                        s.Children.Add(known);
                    }
                    known.Name = child.Name;
                    known.BirthDate = child.BirthDate;
                    known.GenderCode = child.GenderCode;
                }
                return Reply.Value(contact.Id);
            });
            On("Child/GetAllByContact", c =>
            {
                var contact = Own(c, c.Id("contactId"));
                var children = s.Children.Where(x => x.ContactId == contact.Id).ToList();
                foreach (var child in children) child.Age = Age(child.BirthDate);
                return Reply.Set(children);
            });
        }

        private static int? Age(DateTime? birthDate)
        {
            if (birthDate == null) return null;
            var today = DateTime.Today;
            var age = today.Year - birthDate.Value.Year;
            return birthDate.Value.Date > today.AddYears(-age) ? age - 1 : age;
        }

        private Card NewCard(Contact contact)
        {
            var card = new Card
            {
                Id = Guid.NewGuid(),
                Number = s.NewNumber("2600", 13),
                StatusCode = ClubState.Active,
                CardType = "Виртуальная",
                PartnerId = s.Partner?.Id,
                PartnerName = s.Partner?.Name,
                CardImageUrl = s.Partner?.CardImageUrl
            };
            s.Cards.Add(card);
            s.CodeWords[card.Id] = null;
            return card;
        }

        /// <summary>A card by number for binding or joining: it must exist and not be blocked.</summary>
        private Card FindCard(string number)
        {
            var card = s.CardByNumber(number);
            if (card == null) throw Fail(CardNotFound);
            if (card.StatusCode == ClubState.Blocked) throw Fail(CardBlocked);
            return card;
        }

        private void Bind(Card card, Contact contact, string codeWord)
        {
            if (card.ContactId == contact.Id) return;
            if (card.ContactId != null) throw Fail(CardBound);
            string expected;
            s.CodeWords.TryGetValue(card.Id, out expected);
            if (expected != null && !string.Equals(expected.Trim(), (codeWord ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase)) throw Fail(CardNotExist);
            card.ContactId = contact.Id;
            card.FullName = string.Join(" ", new[] { contact.LastName, contact.FirstName, contact.MiddleName }.Where(x => !string.IsNullOrEmpty(x)));
            card.StatusDate = card.ModifiedOn = DateTime.Now;
            if (contact.DefaultCardId == null) contact.DefaultCardId = card.Id;
        }

        /// <summary>A card the session's contact may manage: its own, or one in the same master account.</summary>
        private Card MyCard(Call c, Guid? cardId)
        {
            var me = Me(c);
            var card = s.Cards.FirstOrDefault(x => x.Id == cardId);
            var masters = s.CardsOf(me).Where(x => x.MasterAccountId != null).Select(x => x.MasterAccountId).ToList();
            if (card == null || (card.ContactId != me && !masters.Contains(card.MasterAccountId))) throw Fail(CardNotOwned);
            return card;
        }

        /// <summary>The card to join a master account: known, not blocked, in no master account yet; its owner gets the code.</summary>
        private Card JoiningCard(Call c, Guid? initiatorCardId, out string code)
        {
            var card = FindCard(c.Text("CardNumber"));
            if (card.MasterAccountId != null || card.Id == initiatorCardId) throw Fail(CardInMasterAccount);
            var owner = card.ContactId == null ? null : s.Contact(card.ContactId.Value);
            code = s.SendCode("SMS", owner?.MobilePhone ?? "держателю карты " + card.Number, "код присоединения карты " + card.Number);
            return card;
        }

        private void CardOperations()
        {
            On("Card/GetAllByContact", c => Reply.Set(s.CardsOf(Own(c, c.Id("ContactId")).Id)));
            On("Card/GetAllByMasterAccount", c =>
            {
                var me = Me(c);
                var id = c.Id("masterAccountId");
                var cards = s.Cards.Where(x => x.MasterAccountId != null && x.MasterAccountId == id).ToList();
                if (cards.Count > 0 && cards.All(x => x.ContactId != me)) throw Fail(SessionNotFound);
                foreach (var card in cards)
                {
                    card.MasterMoneyBalance = cards.Sum(x => x.MoneyBalance);
                    card.MasterActiveBalance = cards.Sum(x => x.ActiveBalance);
                }
                return Reply.Set(cards);
            });
            On("Contact/BindCard", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var card = FindCard(c.Text("CardNumber"));
                // A wrong code word is no error here: the answer is an empty id, which the app shows as "could not bind".
                try { Bind(card, contact, c.Text("CodeWord")); }
                catch (ODataException e) when (e.Code == CardNotExist) { return Reply.Value(Guid.Empty); }
                return Reply.Value(card.Id);
            });
            On("Contact/BlockCard", c =>
            {
                var contact = Own(c, c.Id("Id"));
                var card = s.CardsOf(contact.Id).FirstOrDefault(x => x.Id == c.Id("CardId"));
                if (card == null) throw Fail(CardNotOwned);
                if (card.StatusCode == ClubState.Blocked) throw Fail(CardBlocked);
                card.StatusCode = ClubState.Blocked;
                card.StatusDate = card.ModifiedOn = DateTime.Now;
                return Reply.Value(card.Id);
            });
            On("Card/UpdateAllowances", c =>
            {
                var card = MyCard(c, c.Id("Id"));
                card.CollaborationType = c.Int("CollaborationType");
                card.AllowMoneyWriteOff = c.Bool("AllowMoneyWriteOff");
                return Reply.Value(card.Id);
            });
            On("Card/UpdateManagedProductGroups", c =>
            {
                var card = MyCard(c, c.Id("CardId"));
                HashSet<Guid> denied;
                if (!s.DeniedGroups.TryGetValue(card.Id, out denied)) s.DeniedGroups[card.Id] = denied = new HashSet<Guid>();
                foreach (var group in c.Object<List<ManagedProductGroup>>("ManagedProductGroups") ?? new List<ManagedProductGroup>())
                {
                    if (group.Allowed) denied.Remove(group.Id);
                    else denied.Add(group.Id);
                }
                return Reply.Value(card.Id);
            });
            On("ManagedProductGroup/GetAllByCard", c =>
            {
                var card = MyCard(c, c.Id("cardId"));
                HashSet<Guid> denied;
                s.DeniedGroups.TryGetValue(card.Id, out denied);
                return Reply.Set(s.ProductGroups.Select(g => new ManagedProductGroup { Id = g.Id, Name = g.Name, Allowed = denied == null || !denied.Contains(g.Id) }));
            });

            // Master account: a card without one unites with another card; a full card's account includes more cards.
            On("Card/RequestUnion", c =>
            {
                var card = MyCard(c, c.Id("Id"));
                if (card.MasterAccountId != null) throw Fail(CardInMasterAccount);
                string code;
                var target = JoiningCard(c, card.Id, out code);
                return Reply.Value(s.AddPending(new Pending { Kind = "union", Code = code, ContactId = Me(c), CardId = card.Id, TargetCardId = target.Id }));
            });
            On("Card/Unite", c =>
            {
                var pending = Take(c, "union");
                if (pending.ContactId != Me(c)) throw Fail(SessionNotFound);
                Confirm(c, pending, "Code");
                var card = s.Cards.First(x => x.Id == pending.CardId);
                var target = s.Cards.First(x => x.Id == pending.TargetCardId);
                if (card.MasterAccountId != null || target.MasterAccountId != null) throw Fail(CardInMasterAccount);
                var master = new MasterAccount { Id = Guid.NewGuid(), Number = s.NewNumber("MA", 10) };
                s.MasterAccounts.Add(master);
                card.MasterAccountId = target.MasterAccountId = master.Id;
                card.MasterAccountCardType = ClubState.FullCard;
                target.MasterAccountCardType = ClubState.AdditionalCard;
                return Reply.Value(master.Id);
            });
            On("MasterAccount/RequestInclusion", c =>
            {
                var me = Me(c);
                var masterId = c.Id("Id");
                if (!s.Cards.Any(x => x.ContactId == me && x.MasterAccountId == masterId && x.MasterAccountCardType == ClubState.FullCard)) throw Fail(NotFound);
                string code;
                var target = JoiningCard(c, null, out code);
                return Reply.Value(s.AddPending(new Pending { Kind = "inclusion", Code = code, ContactId = me, MasterAccountId = masterId.Value, TargetCardId = target.Id }));
            });
            On("MasterAccount/Include", c =>
            {
                var pending = Take(c, "inclusion");
                if (pending.ContactId != Me(c)) throw Fail(SessionNotFound);
                Confirm(c, pending, "Code");
                var target = s.Cards.First(x => x.Id == pending.TargetCardId);
                if (target.MasterAccountId != null) throw Fail(CardInMasterAccount);
                target.MasterAccountId = pending.MasterAccountId;
                target.MasterAccountCardType = ClubState.AdditionalCard;
                return Reply.Value(pending.MasterAccountId);
            });
        }
    }
}
