/*
 * Drives a signed-in AppSession through promotions, the FAQ tabs, shops (list, map, city filter,
 * directions), a shop rating with a photo, and coupons. Assertions read the screen text,
 * Platform.Notes, the server data exposed as State, or the barcode image on the page. Menu entries
 * and rows are found by their text with Line, and the result goes into a "tap" command.
 */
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
            s.Run("wait 2");
            s.Dispose();
        }

        [Fact]
        public void APromotionOpensFromTheHomePage()
        {
            s.StartSignedIn();
            // Line's result is passed to tap, so the entry is found by its text rather than by a
            // fixed number.
            s.Run("tap " + s.Line("tap: Свежая выпечка"));
            Assert.Contains("[StockDetalPage]", s.Screen);
            Assert.Contains("Каждый вечер после 20:00", s.Screen);
        }

        [Fact]
        public void TheFaqTabsShowThePartnersTexts()
        {
            s.StartSignedIn();
            s.OpenMenu("Вопросы и ответы");
            Assert.Contains("Как получить карту?", s.Screen);
            s.Run("tap " + s.Line("Списание баллов"));
            Assert.Contains("1 бонус = 1 грн", s.Screen);
        }

        [Fact]
        public void ShopsSortByPositionShowOnTheMapAndFilterByCity()
        {
            s.StartSignedIn();
            s.OpenMenu("Магазины");
            s.Line("row: Жальнерель на Победе");
            // After a position is given, rows show the distance to each shop.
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
        public void DirectionsGoFromThePositionToTheShop()
        {
            s.StartSignedIn();
            s.OpenMenu("Магазины");
            s.Run("tap " + s.Line("row: Жальнерель на Победе"), "position 48.42 34.99");
            s.Run("tap " + s.Line("Проложить маршрут"));
            // Notes.Last is the most recent platform action. The coordinates are written with
            // comma decimal separators: the position 48.42 34.99 appears as "48,42,34,99",
            // followed by the shop's coordinates.
            Assert.Equal("maps: route 48,42,34,99 -> 48,4203,34,9897", Host.Platform.Notes.Last());
        }
        [Fact]
        public void ARatingWithAPhotoReachesTheServer()
        {
            // Only the file name is checked later, at the end of the rating comment. The three
            // bytes are just file content.
            var photo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rate-shop-test.jpg");
            System.IO.File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            s.StartSignedIn();
            s.OpenMenu("Оценить магазин");
            s.Run("tap " + s.Line("Выберите магазин"));
            s.Run("tap " + s.Line("row: Жальнерель на Победе"), "tap 7", "type 9 Чисто", "photo " + photo, "tap 10", "tap 1", "tap 11");
            s.Run("tap " + s.Line("button: ОК"));
            var rating = s.State.Ratings.Single();
            // The score and the shop id are compared together as one tuple.
            Assert.Equal((4, new Guid("b1000000-0000-0000-0000-000000000002")), ((int)rating.Score, rating.OrgUnitId));
            // The comment is the typed text, a newline, then the photo's path.
            Assert.StartsWith("Чисто\n", rating.Comment);
            Assert.EndsWith("rate-shop-test.jpg", rating.Comment);
        }

        [Fact]
        public void ACouponShowsItsBarcodeAndTheHistoryItsUsedCoupons()
        {
            s.StartSignedIn();
            s.OpenMenu("Мои купоны");
            s.Run("tap " + s.Line("row: Кофе в подарок"));
            Assert.Contains("[SelectedMyCoupons]", s.Screen);
            // Takes the image named barCodeImage from the last visible page, which should be a
            // ContentPage with a stream source.
            var image = (Xamarin.Forms.StreamImageSource)(((Xamarin.Forms.ContentPage)Host.Screen.VisiblePages().Last()).FindByName("barCodeImage") is Xamarin.Forms.Image i ? i.Source : null);
            var png = new byte[4];
            // ReadExactly throws if the stream holds fewer than four bytes.
            image.Stream(System.Threading.CancellationToken.None).Result.ReadExactly(png);
            // The first four bytes of the PNG file signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png);
            s.Run("back");
            s.Run("tap " + s.Line("История"));
            // The used coupon is listed in the history.
            s.Line("row: Скидка 50 грн");
        }
    }
}
