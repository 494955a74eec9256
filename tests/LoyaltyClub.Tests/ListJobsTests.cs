/*
 * Drives the shopping-list screens through AppSession taps and typed text. Most tests then check
 * the server data exposed as State rather than the screen; the merge test also reads the screen.
 * OpenLists returns a signed-in session already on "Мои списки". Each test owns its session
 * through a using declaration, so the session is disposed when the method ends.
 */
using System.Linq;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>Shopping lists: create, act on a list, edit from the lists screen, add products.</summary>
    [Collection("App")]
    public class ListJobsTests
    {
        /// <summary>
        /// The caller owns the returned session and must dispose it.
        /// </summary>
        private static AppSession OpenLists()
        {
            var s = new AppSession();
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Tap("Мои списки");
            return s;
        }

        [Fact]
        public void NewListWithAProductReachesTheServerOnTheNextLoadOfTheLists()
        {
            using var s = OpenLists();
            s.Tap("Новый список");
            s.Run("type 1 Молочка");
            s.Tap("Выберите магазин", "Жальнерель на Победе", "Создать", "Молочка", "Добавить");
            s.Run("type 1 Хлеб");
            s.Tap("Поиск", "button: Добавить", "ОК");
            // The two backs leave the list screens. Switching to another menu entry and back to
            // "Чеки" reloads the lists, which is the point at which the test expects the list to
            // be on the server.
            s.Run("back", "back");
            s.OpenMenu("Акции");
            s.OpenMenu("Чеки");
            var list = s.State.PurchaseLists.Single(l => l.Name == "Молочка");
            // The shop chosen at creation is stored as the list's OrgUnitId.
            Assert.Equal(s.State.OrgUnits.Single(o => o.Name == "Жальнерель на Победе").Id, list.OrgUnitId);
            Assert.Contains(s.State.Purchases, p => p.PurchaseListId == list.Id);
        }

        [Fact]
        public void ListActionsMailTheListAndDeleteItOnTheServer()
        {
            using var s = OpenLists();
            s.Tap("На выходные", "options.png", "Отправить по почте");
            // Platform.Notes records platform actions. The mail note starts with the list name,
            // followed by numbered items with quantities.
            Assert.Contains(Host.Platform.Notes, n => n.StartsWith("mail: На выходные: 1. Молоко 2,5% 900 г (2)"));
            s.Tap("options.png", "Удалить список", "Да");
            Assert.DoesNotContain(s.State.PurchaseLists, l => l.Name == "На выходные");
        }

        [Fact]
        public void ListScreenToolbarEditsAListOnTheServer()
        {
            using var s = OpenLists();
            s.Tap("options.png", "Редактирование списка", "На выходные");
            s.Run("type 1 Выходные", "tap 4");
            s.Tap("Сохранить");
            Assert.Contains(s.State.PurchaseLists, l => l.Name == "Выходные" && l.IconUrl == "icon3.jpg");
        }

        [Fact]
        public void ConsolidationMergesAListIntoAnotherOnTheServerAndCancelMergesNothing()
        {
            // The merge target's id: at the end, the merged list must hold as many purchases as
            // the list with this id.
            var weekend = new System.Guid("a7000000-0000-0000-0000-000000000001");
            using var s = new AppSession();
            // Added to State before sign-in so that the app loads it. It starts with no purchases
            // and belongs to Contacts[0].
            var second = new Contracts.Customer.PurchaseList { Id = System.Guid.NewGuid(), ContactId = s.State.Contacts[0].Id, Name = "Вторник", DateCreated = System.DateTime.Now };
            s.State.PurchaseLists.Add(second);
            s.StartSignedIn();
            s.OpenMenu("Чеки");
            s.Tap("Мои списки", "options.png", "Объединить несколько списков", "Новый список");
            Assert.Contains("[NewPurchase", s.Screen);
            s.Run("back");
            // Cancelling after choosing the source list must leave it empty.
            s.Tap("Объединение списков", "Вторник", "Отмена");
            Assert.DoesNotContain(s.State.Purchases, p => p.PurchaseListId == second.Id);
            s.Tap("Объединение списков", "Вторник", "На выходные");
            // The second list was empty, so after the merge its count equals the target's count.
            Assert.Equal(s.State.Purchases.Count(p => p.PurchaseListId == weekend), s.State.Purchases.Count(p => p.PurchaseListId == second.Id));
            // The list row shows its purchase count in parentheses, e.g. "Вторник (3)" for three
            // purchases.
            Assert.Contains("Вторник (" + s.State.Purchases.Count(p => p.PurchaseListId == weekend) + ")", s.Screen);
        }

        [Fact]
        public void FoundProductIsAddedToTheListOnTheServer()
        {
            using var s = OpenLists();
            s.Tap("На выходные", "Добавить");
            s.Run("type 1 Хлеб");
            s.Tap("Поиск", "button: Добавить", "ОК");
            // Single fails unless exactly one product has this name.
            var bread = s.State.Products.Single(p => p.Name == "Хлеб пшеничный").Id;
            Assert.Contains(s.State.Purchases, p => p.ProductId == bread);
        }
    }
}
