/*
 * Each test signs in through its own AppSession and opens a side-menu entry. The session is
 * disposed after the test. The tests cover buying coupons against a card balance, the personal
 * discount shown once, and the menu opened from a list's detail page.
 */
using System;
using System.Linq;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>Jobs the side menu opens: buying coupons, personal discounts; the menu from a deeper page.</summary>
    [Collection("App")]
    public class MenuJobsTests : IDisposable
    {
        private readonly AppSession s = new AppSession();

        public void Dispose() => s.Dispose();

        [Fact]
        public void CouponBoughtFromTheMenuLowersTheBalanceAndOneDearerThanItCannotBeBought()
        {
            var card = s.State.Cards.Single(c => c.Number == "2600000000017");
            // Set before sign-in so that the app reads 50 when it loads the card.
            card.ActiveBalance = 50;
            s.StartSignedIn();
            s.OpenMenu("Купоны");
            s.Tap("Скидка 10% на фрукты", "Добавить");
            // The dearer coupon's button is reported disabled in the output, so nothing is bought.
            Assert.Contains("is disabled", s.Output.ToString());
            s.Run("back");
            s.Tap("Скидка 50 грн", "Добавить");
            Assert.Contains("Купон успешно добавлен", s.Screen);
            // 50 falls to 10, so the coupon bought costs 40.
            Assert.Equal(10, card.ActiveBalance);
        }

        [Fact]
        public void PersonalDiscountsListTheMembersOfferOnce()
        {
            s.StartSignedIn();
            s.OpenMenu("Персональная скидка");
            s.Line("Ваша скидка на кофе");
            // Fails if the offer appears on no line or on two lines.
            Assert.Single(s.Screen.Split('\n'), l => l.Contains("Ваша скидка на кофе"));
        }

        [Fact]
        public void MenuFromAListsDetailOpensMyOffice()
        {
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Tap("Мои списки", "На выходные");
            s.OpenMenu("Личный кабинет");
            Assert.Contains("[MyOfficePage", s.Screen);
        }
    }
}
