/*
 * Drives the loyalty app's card screens end to end through an AppSession. Each test signs in,
 * opens a menu entry and runs text commands such as tap, type, back and photo against numbered
 * screen lines found with Line. It then checks both the rendered Screen text and the fake server's
 * State. Belonging to the "App" collection keeps these tests from running in parallel with others
 * in that collection, since they share the running application.
 */
using System;
using System.Linq;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>The card, cabinet, cheque, bonus, message and master-account jobs, run through the host.</summary>
    [Collection("App")]
    public class CardJobsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own session and state,
        /// and Dispose below closes it after the test.
        /// </summary>
        private readonly AppSession s = new AppSession();

        // A page keeps its "AUTHENTICATED" subscription while alive: the master-account pages left on
        // the stack would reload on the next session's sign-in against that session's server.
        public void Dispose()
        {
            // Only a MasterDetailPage root has a detail navigation stack to walk; otherwise
            // unsubscribing is skipped and the session is simply disposed.
            if (Xamarin.Forms.Application.Current?.MainPage is Xamarin.Forms.MasterDetailPage root)
                foreach (var page in root.Detail.Navigation.NavigationStack)
                    Xamarin.Forms.MessagingCenter.Unsubscribe<string>(page, "AUTHENTICATED");
            s.Dispose();
        }

        [Fact]
        public void MyCardShowsTheNumberAndBlocksIt()
        {
            s.StartSignedIn();
            s.OpenMenu("Моя карта");
            Assert.Contains("2600000000017", s.Screen);
            s.Run("tap " + s.Line("Заблокировать карту"));
            s.Run("tap " + s.Line("Подтвердить"));
            Assert.Contains("Карта заблокирована", s.Screen);
            // The server state must record status 3 for the card after the two taps, showing the
            // block went through the server and not only the screen.
            Assert.Equal(3, s.State.Cards.Single(c => c.Number == "2600000000017").StatusCode);
        }

        [Fact]
        public void MyOfficeShowsNameCardAndBalancesAndTakesAPhoto()
        {
            s.StartSignedIn();
            s.OpenMenu("Личный кабинет");
            Assert.Contains("Ольга", s.Screen);
            Assert.Contains("2600000000017", s.Screen);
            Assert.Contains("117,12", s.Screen);
            // The fixed bytes are written to a temporary file whose path the photo command
            // supplies as the picked picture before the profile image line is tapped.
            var png = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC"));
            s.Run("photo " + png, "tap " + s.Line("noprofile.png"));
            s.Run("tap " + s.Line("Камера"));
            // Choosing the camera source replaces the default image line with a named profile
            // image.
            Assert.Contains("profilec0000000-0000-0000-0000-000000000001.png", s.Screen);
        }

        [Fact]
        public void ChequesListAndRating()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            Assert.Contains("512,40", s.Screen);
            // Line returns the date line's number; the entry four below it is tapped, and the
            // state must then hold exactly one rating with score 4.
            s.Run("tap " + (s.Line("20.05.2024") + 4));
            Assert.Equal(4, s.State.Ratings.Single().Score);
        }

        [Fact]
        public void ChequeLinesAndANewListFromThem()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Run("tap " + s.Line("20.05.2024"));
            Assert.Contains("Хлеб пшеничный | 4", s.Screen);
            s.Run("tap " + s.Line("Новый список"));
            Assert.Contains("entry: Чек № 0002-000187 от 20.05.2024", s.Screen);
        }

        [Fact]
        public void BonusAccrualOpensItsChequeLines()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Run("tap " + s.Line("Бонусные баллы"));
            s.Run("tap " + s.Line("| 5,34 |"));
            Assert.Contains("[BonusDetailPage]", s.Screen);
            Assert.Contains("Хлеб пшеничный", s.Screen);
        }

        [Fact]
        public void BindACardWithItsCodeWord()
        {
            // Both links are cleared before sign-in, so the contact starts with no card and the
            // test can bind one.
            s.State.Cards.Single(c => c.Number == "2600000000017").ContactId = null;
            s.State.Contacts[0].DefaultCardId = null;
            s.StartSignedIn();
            s.OpenMenu("Личный кабинет");
            s.Run("tap " + s.Line("Привязать карту"));
            // An empty number first, then the number with a wrong code word: the refusal is shown.
            s.Run("type 2 дуб", "tap 3", "type 1 2600000000024", "tap 3");
            Assert.Contains("Не удалось привязать карту", s.Screen);
            Assert.Null(s.State.Cards.Single(c => c.Number == "2600000000024").ContactId);
            // After back leaves the refusal, the correct code word is typed into field 2 and
            // submitted, and the state must then link the card to the first contact.
            s.Run("back", "type 2 берёза", "tap 3", "tap 1");
            Assert.Contains("2600000000024", s.Screen);
            Assert.Equal(s.State.Contacts[0].Id, s.State.Cards.Single(c => c.Number == "2600000000024").ContactId);
        }

        // Adds card 2600000000031 to the master account through the add page and the code sent.
        private void AddCard()
        {
            s.StartSignedIn();
            s.OpenMenu("Личный кабинет");
            s.Run("tap " + s.Line("Мастер-счёт"));
            s.Run("tap " + s.Line("Добавить новый"));
            s.Run("type 2 2600000000031", "tap 3");
            // LastCode is the code the fake server stored when the number was submitted; typing it
            // into field 3 confirms the addition.
            s.Run("type 3 " + s.State.LastCode, "tap 4", "tap 1");
        }

        [Fact]
        public void AddAnAdditionalCardWithTheCode()
        {
            AddCard();
            Assert.Contains("[MasterAccountPage]", s.Screen);
            Assert.Contains("2600000000031", s.Screen);
            Assert.NotNull(s.State.Cards.Single(c => c.Number == "2600000000031").MasterAccountId);
        }

        [Fact]
        public void AnAddedCardsStatusLimitsAndCheques()
        {
            AddCard();
            var card = s.State.Cards.Single(c => c.Number == "2600000000031");
            s.Run("tap " + s.Line("2600000000031"));
            Assert.Contains("[MasterAccountDetailPage]", s.Screen);
            Assert.Contains("2600000000031", s.Screen);
            // An accrual-only card (type 1) opens with accrual off and reduction on, and no error.
            card.CollaborationType = 1;
            s.Run("tap " + s.Line("Статус карты"));
            Assert.Contains(s.Line("Начисление бонусов") + 1 + ". switch: off", s.Screen);
            Assert.Contains(s.Line("Списание бонусов") + 1 + ". switch: on", s.Screen);
            // Tapping the accrual switch turns it on as well, so type 1 becomes 3, the value the
            // state holds afterwards.
            s.Run("tap " + (s.Line("Начисление бонусов") + 1), "back");
            Assert.Equal(3, card.CollaborationType);
            s.Run("tap " + s.Line("Ограничения"));
            s.Run("tap " + s.Line("Табачные изделия"));
            s.Run("tap " + s.Line("Сохранить"));
            // Saving with one group ticked must leave exactly one denied group for the card in the
            // state.
            Assert.Single(s.State.DeniedGroups[card.Id]);
            s.Run("back");
            s.Run("tap " + s.Line("Чеки"));
            s.Run("tap " + s.Line("98,70"));
            Assert.Contains("[ChequeDetailPage]", s.Screen);
            Assert.Contains("Молоко 2,5% 900 г", s.Screen);
            // The owner's own row opens its status too (its load ends without an exception).
            s.Run("back", "back", "back");
            s.Run("tap " + s.Line("2600000000017"));
            s.Run("tap " + s.Line("Статус карты"));
            Assert.Contains("Статус участия в программе лояльности", s.Screen);
        }

        [Fact]
        public void MessagesAndAMessageDetail()
        {
            s.StartSignedIn();
            s.OpenMenu("Личный кабинет");
            s.Run("tap " + s.Line("Мои уведомления"));
            s.Run("tap " + s.Line("персональная скидка"));
            Assert.Contains("[MessageDetailPage]", s.Screen);
            Assert.Contains("Для вас персональная скидка 15% на зерновой кофе.", s.Screen);
        }
    }
}
