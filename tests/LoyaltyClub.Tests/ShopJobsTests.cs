using System;
using System.Linq;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>Jobs: promotions, programme information, shops (list, map, filter, detail).</summary>
    [Collection("App")]
    public class ShopJobsTests : IDisposable
    {
        private readonly AppSession s = new AppSession();

        // the app's background loads (RootPage builds its pages ahead) settle before the services go
        public void Dispose()
        {
            s.Run("wait 1");
            s.Dispose();
        }

        [Fact]
        public void J1_APromotionOpensFromTheHomePage()
        {
            s.StartSignedIn();
            s.Run("tap " + s.Line("tap: Свежая выпечка"));
            Assert.Contains("[StockDetalPage]", s.Screen);
            Assert.Contains("Каждый вечер после 20:00", s.Screen);
        }

        [Fact]
        public void J2_TheFaqTabsShowThePartnersTexts()
        {
            s.StartSignedIn();
            s.OpenMenu("Вопросы и ответы");
            Assert.Contains("Как получить карту?", s.Screen);
            s.Run("tap " + s.Line("Списание баллов"));
            Assert.Contains("1 бонус = 1 грн", s.Screen);
        }

        [Fact]
        public void J16_ShopsSortByPositionShowOnTheMapAndFilterByCity()
        {
            s.StartSignedIn();
            s.OpenMenu("Магазины");
            s.Run("position 48.46 35.04");
            Assert.Contains("row: Жальнерель на Яворницкого | 694 м", s.Screen);
            s.Run("tap " + s.Line("На карте"));
            Assert.Contains("pin: Жальнерель на Победе", s.Screen);
            s.Run("tap " + s.Line("toolbar:"), "tap 2");
            s.Run("tap " + s.Line("Каменское"));
            s.Run("tap " + s.Line("Сохранить"));
            s.Run("tap " + s.Line("Списком"));
            Assert.Contains("row: Жальнерель в Каменском", s.Screen);
            Assert.DoesNotContain("Жальнерель на Победе", s.Screen);
        }

        [Fact]
        public void J17_DirectionsGoFromThePositionToTheShop()
        {
            s.StartSignedIn();
            s.OpenMenu("Магазины");
            s.Run("tap " + s.Line("row: Жальнерель на Победе"), "position 48.42 34.99");
            s.Run("tap " + s.Line("Проложить маршрут"));
            Assert.Equal("maps: route 48,42,34,99 -> 48,4203,34,9897", Host.Platform.Notes.Last());
        }
    }
}
