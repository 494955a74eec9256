using System;
using System.Linq;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>The card, cabinet, cheque, bonus, message and master-account jobs, run through the host.</summary>
    [Collection("App")]
    public class CardJobsTests : IDisposable
    {
        private readonly AppSession s = new AppSession();

        public void Dispose() => s.Dispose();

        [Fact]
        public void J8_MyCardShowsTheNumberAndBlocksIt()
        {
            s.StartSignedIn();
            s.OpenMenu("Моя карта");
            Assert.Contains("2600000000017", s.Screen);
            s.Run("tap " + s.Line("Заблокировать карту"));
            s.Run("tap " + s.Line("Подтвердить"));
            Assert.Contains("Карта заблокирована", s.Screen);
            Assert.Equal(3, s.State.Cards.Single(c => c.Number == "2600000000017").StatusCode);
        }

        [Fact]
        public void J10_MyOfficeShowsNameCardAndBalancesAndTakesAPhoto()
        {
            s.StartSignedIn();
            s.OpenMenu("Личный кабинет");
            Assert.Contains("Ольга", s.Screen);
            Assert.Contains("2600000000017", s.Screen);
            Assert.Contains("117,12", s.Screen);
            var png = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(png, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4z8AAAAMBAQDJ/pLvAAAAAElFTkSuQmCC"));
            s.Run("photo " + png, "tap " + s.Line("noprofile.png"));
            s.Run("tap " + s.Line("Камера"));
            Assert.Contains("profilec0000000-0000-0000-0000-000000000001.png", s.Screen);
        }

        [Fact]
        public void J11_ChequesListAndRating()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            Assert.Contains("512,40", s.Screen);
            s.Run("tap " + (s.Line("20.05.2024") + 4));
            Assert.Equal(4, s.State.Ratings.Single().Score);
        }

        [Fact]
        public void J12_ChequeLinesAndANewListFromThem()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Run("tap " + s.Line("20.05.2024"));
            Assert.Contains("Хлеб пшеничный | 4", s.Screen);
            s.Run("tap " + s.Line("Новый список"));
            Assert.Contains("entry: Чек № 0002-000187 от 20.05.2024", s.Screen);
        }

        [Fact]
        public void J13_BonusAccrualOpensItsChequeLines()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Run("tap " + s.Line("Бонусные баллы"));
            s.Run("tap " + s.Line("| 5,34 |"));
            Assert.Contains("[BonusDetailPage]", s.Screen);
            Assert.Contains("Хлеб пшеничный", s.Screen);
        }
    }
}
