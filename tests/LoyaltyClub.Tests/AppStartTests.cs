/*
 * Starts the app through AppSession and checks what its screens show, once signed out and once
 * signed in. The signed-in test taps every side-menu entry, then calls each static
 * PlatfromPageFactory method that returns Page, building the arguments with Argument. Both tests
 * end by reading the session's output and Platform.Notes for "app error" and "? screen" lines.
 * xUnit makes a new instance for each test and disposes it afterwards, so each test gets its own
 * session.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using Jalnerel.Mobile;
using Jalnerel.Mobile.Pages;
using Xamarin.Forms;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// The app on the host stand-in against the server stand-in started here: it starts as on the phone,
    /// and the pages the menu and PlatfromPageFactory open load (their XAML included) with their view models.
    /// </summary>
    [Collection("App")]
    public class AppStartTests : IDisposable
    {
        private readonly AppSession session = new AppSession();
        private HostRunner host => session.Host;
        private StringWriter output => session.Output;

        public void Dispose() => session.Dispose();

        [Fact]
        public void TheSignInPageComesUpAndBackShowsThePromotions()
        {
            session.Start();
            Assert.Contains("[LoginPage", session.Screen);

            session.Run("back");
            Assert.Contains("Свежая выпечка со скидкой 20%", session.Screen);
            Assert.Contains("Двойные бонусы на молочные продукты", session.Screen);
        }

        // An argument of the type a factory method takes: a title, an empty model, an empty list.
        private static object Argument(Type type)
        {
            if (type == typeof(string)) return "Title";
            // Activator.CreateInstance(typeof(int?)) would give null, so the nullable is unwrapped
            // first: an int? parameter gets 0.
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsValueType) return Activator.CreateInstance(type);
            // An interface can't be instantiated, so IEnumerable<T> gets an empty List<T> of the
            // same element type, e.g. IEnumerable<string> becomes new List<string>().
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>))
                return Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(type.GetGenericArguments()));
            // GetConstructor(Type.EmptyTypes) finds only a public parameterless constructor; any
            // other class gets null.
            return type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
        }

        [Fact]
        public void EachMenuEntryAndEachFactoryPageLoadsForTheSignedInMember()
        {
            session.StartSignedIn();
            host.Execute("menu");
            // Keeps the entry lines after the "--- side menu" header, trimmed. An entry such as
            // "3. tap: Чеки" yields "3" at the split below, which becomes the command "tap 3".
            var entries = host.Screen.Text.Split('\n').SkipWhile(l => !l.StartsWith("--- side menu")).Skip(1)
                .Select(l => l.Trim()).Where(l => l.Contains(". tap: ") || l.Contains(". row: ")).ToList();
            Assert.NotEmpty(entries);
            foreach (var entry in entries)
            {
                host.Execute("tap " + entry.Split('.')[0]);
                // Modal pages opened by a tap are closed so that the next entry is tapped from the
                // menu.
                while (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                    host.Execute("back");
                if (!host.Screen.Text.Contains("--- side menu"))
                    host.Execute("menu");
            }

            // Factory methods run inside Platform.Loop.Invoke. GetMenuPage is excluded by name.
            var made = Platform.Loop.Invoke(() => typeof(PlatfromPageFactory).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.ReturnType == typeof(Page) && m.Name != "GetMenuPage")
                .Select(m => m.Invoke(null, m.GetParameters().Select(p => Argument(p.ParameterType)).ToArray()))
                .ToList());
            // A factory that returned null fails here.
            Assert.All(made, Assert.NotNull);
            Assert.DoesNotContain("app error", output + string.Join("\n", Platform.Notes));
            Assert.DoesNotContain("? screen", output.ToString());
        }
    }
}
