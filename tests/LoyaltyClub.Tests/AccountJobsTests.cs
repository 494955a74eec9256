using System;
using System.Linq;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>Account jobs: sign in and out (also through VK or Facebook), password restore, registration, the profile and its changes.</summary>
    [Collection("App")]
    public class AccountJobsTests : IDisposable
    {
        private readonly AppSession s = new AppSession();

        public void Dispose() => s.Dispose();

        /// <summary>
        /// The contact owning card 2600000000017, looked up again from server state at each use, so
        /// assertions see what the app's calls wrote; it throws if the card or contact is absent.
        /// </summary>
        private Contracts.Shared.Contact Member => s.State.Contacts.Single(c => c.Id == s.State.Cards.First(k => k.Number == "2600000000017").ContactId);

        /// <summary>
        /// Requires a fresh session: it starts the app and signs in itself, so a test calls it once
        /// and before any other Start.
        /// </summary>
        private void OpenProfile()
        {
            s.StartSignedIn();
            s.OpenMenu("Личный кабинет");
            s.Run("tap " + s.Line("Мой профиль"));
        }

        [Fact]
        public void SignInWithAWrongPasswordShowsTheErrorThenTheRightOneSignsIn()
        {
            s.Start();
            s.Run("type 1 " + AppSession.Phone, "type 2 wrongpass1", "tap 3");
            Assert.Contains("Неверный логин или пароль", s.Screen);
            // The first tap closes the error dialog; the single session then shows that the failed
            // attempt left none.
            s.Run("tap 1", "type 2 " + AppSession.Password, "tap 3");
            Assert.Contains("[StocksPage]", s.Screen);
            Assert.Single(s.State.Sessions);
        }

        [Fact]
        public void PasswordIsRestoredWithTheSmsCodeAndTheNewOneSignsIn()
        {
            s.Start();
            s.Run("tap " + s.Line("Восстановление пароля"), "type 3 " + AppSession.Phone, "tap 5");
            // LastCode is the SMS code the server produced for the restore request just sent.
            s.Run("type 3 " + s.State.LastCode, "tap 4", "type 3 newpass56", "type 4 newpass56", "tap 5");
            s.Run("type 1 " + AppSession.Phone, "type 2 newpass56", "tap 3");
            Assert.Contains("[StocksPage]", s.Screen);
            Assert.Equal("newpass56", s.State.Passwords[Member.Id]);
        }

        [Fact]
        public void RegistrationByPhoneCodeAndQuestionnaireSignsTheNewMemberIn()
        {
            s.Start();
            s.Run("tap " + s.Line("Зарегистрироваться"), "type 2 +79005550001", "tap 3");
            // Taken now, because the later request for the second number replaces LastCode.
            var code = s.State.LastCode;
            // Another number, then the first again while its resend window runs: the code page checks the first number's code.
            s.Run("back", "type 2 +79005550002", "tap 3", "back", "type 2 +79005550001", "tap 3");
            s.Run("type 2 " + code, "tap 3");
            Assert.Contains("1. label: +79005550001", s.Screen);
            // Fields 2 to 10 of the questionnaire: surname, first name, patronymic, password
            // twice, card number and code word.
            s.Run("type 2 Петров", "type 3 Иван", "type 4 Сергеевич", "type 7 newpass12", "type 8 newpass12", "type 9 2600000000024", "type 10 берёза");
            s.Run("tap 12", "tap 16");
            Assert.Contains("[StocksPage]", s.Screen);
            Assert.Contains(s.State.Contacts, c => c.MobilePhone == "+79005550001" && c.FirstName == "Иван");
        }

        [Fact]
        public void SocialSignInWithALinkedVkIdAndAFacebookIdLinkedFromTheProfile()
        {
            s.Start();
            // The social command answers the pending social sign-in with an id and a name; the
            // test expects id 100000001 to be linked to a member already, so no registration
            // follows.
            s.Run("tap " + s.Line("ВКонтакте"), "social 100000001 Ольга Петренко");
            Assert.Contains("[StocksPage]", s.Screen);
            s.OpenMenu("Личный кабинет");
            s.Run("tap " + s.Line("Мой профиль"));
            // The link control sits two lines below the network's label.
            s.Run("tap " + (s.Line("Facebook") + 2), "social 777 Ольга Петренко");
            Assert.Contains(s.State.SocialAccounts, a => a.Id == "777" && a.ContactId == Member.Id);
        }

        [Fact]
        public void SignOutEndsTheSessionAndShowsTheSignInPage()
        {
            s.StartSignedIn();
            s.Run("menu");
            s.OpenMenu("Выйти");
            Assert.Contains("[LoginPage", s.Screen);
            Assert.Empty(s.State.Sessions);
        }

        [Fact]
        public void ProfileSettingsAreSavedAndSocialSwitchesDoNotCrash()
        {
            // A contact without a communication method and a child without a birth date (no age) still load.
            Member.CommunicationMethod = null;
            // A child with no birth date, added straight to server state before the profile loads.
            s.State.Children.Add(new Contracts.Customer.Child { Id = Guid.NewGuid(), ContactId = Member.Id, Name = "Маша" });
            OpenProfile();
            Assert.Contains("olga@example.com", s.Screen);
            // Each switch is one line below its label.
            s.Run("tap " + (s.Line("Уведомления по SMS") + 1), "tap " + (s.Line("Уведомления по электронной почте") + 1), "tap " + (s.Line("Связь по SMS") + 1));
            Assert.False(Member.AllowSms || Member.AllowEmail);
            Assert.NotNull(Member.CommunicationMethod);
            // Both off, reopened: the first toggle of e-mail notifications saves and stays.
            s.Run("back");
            s.Run("tap " + s.Line("Мой профиль"));
            s.Run("tap " + (s.Line("Уведомления по электронной почте") + 1), "back");
            Assert.True(Member.AllowEmail);
            s.Run("tap " + s.Line("Мой профиль"));
            Assert.Contains(s.Line("Уведомления по электронной почте") + 1 + ". switch: on", s.Screen);
            s.Run("tap " + (s.Line("Facebook") + 2), "back", "tap " + (s.Line("ВКонтакте") + 2));
            Assert.Contains("[MyProfilePage]", s.Screen);
            Assert.DoesNotContain(s.State.SocialAccounts, a => a.ContactId == Member.Id);
        }

        [Fact]
        public void ProfileEditSavesCodeWordGenderCityAndChildren()
        {
            OpenProfile();
            s.Run("tap " + s.Line("Редактирование профиля"));
            Assert.Contains("picker Пол: Женский", s.Screen);
            // Picker index 0 for the member's gender gives GenderCode 1 in the assertion below.
            s.Run("type 3 тюльпан", "pick 4 0", "pick 6 1", "tap " + s.Line("Добавить"));
            // The children get indexes 1 and 0, which the assertion below expects as codes 2 and
            // 1, in the order they were added.
            s.Run("type 9 Маша", "pick 10 1", "tap 12", "type 13 Петя", "pick 14 0", "tap 17");
            Assert.Matches("label: Маша - .+ / Петя - ", s.Screen);
            Assert.Equal("тюльпан", Member.CodeWord);
            Assert.Equal(1, Member.GenderCode);
            Assert.Equal("Каменское", s.State.Regions.Single(r => r.Id == Member.CityId).Name);
            Assert.Equal(new int?[] { 2, 1 }, s.State.Children.Where(c => c.ContactId == Member.Id).Select(c => c.GenderCode));
            // Reopened, the page shows the city and children, and a save of the code word alone goes through.
            s.Run("tap " + s.Line("Редактирование профиля"));
            Assert.Contains("picker Город: Каменское", s.Screen);
            s.Run("type 3 роза", "tap " + s.Line("Сохранить"));
            Assert.Contains("[MyProfilePage]", s.Screen);
            Assert.Equal("роза", Member.CodeWord);
        }

        [Fact]
        public void PasswordIsChangedWhenSignedIn()
        {
            OpenProfile();
            s.Run("tap " + (s.Line("Пароль") + 2), "type 1 secret12", "type 2 newpass34", "type 3 newpass34", "tap 4");
            Assert.Contains("Пароль изменён", s.Screen);
            s.Run("tap 1"); // the dialog would stay for the next test
            Assert.Equal("newpass34", s.State.Passwords[Member.Id]);
        }

        [Fact]
        public void MobilePhoneIsChangedWithTheSmsCode()
        {
            OpenProfile();
            s.Run("tap " + (s.Line("Телефон") + 2), "type 2 +79001112233", "tap 3", "tap 1");
            // LastCode here is the code sent for the new number.
            s.Run("type 3 " + s.State.LastCode, "tap 4");
            Assert.Contains("Телефон изменён", s.Screen);
            s.Run("tap 1"); // the dialog would stay for the next test
            Assert.Equal("+79001112233", Member.MobilePhone);
        }

        [Fact]
        public void EmailChangeSendsTheConfirmation()
        {
            OpenProfile();
            s.Run("tap " + (s.Line("Электронная почта") + 2), "type 2 olga3@example.com", "tap 3");
            Assert.Contains("отправлено письмо", s.Screen);
            s.Run("tap 1"); // the dialog would stay for the next test
            // The test checks the requested address, not the contact's current e-mail.
            Assert.Equal("olga3@example.com", Member.RequestedForUpdateEmailAddress);
        }
    }
}
