using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Reflection;
using GalaSoft.MvvmLight.Ioc;
using Host;
using Jalnerel.Mobile;
using Jalnerel.Mobile.Pages;
using Microsoft.AspNetCore.Builder;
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
        private readonly WebApplication server;
        private readonly StringWriter output = new StringWriter();
        private readonly HostRunner host;

        public AppStartTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = LoyaltyServer.Program.Create(new[] { "--urls", $"http://127.0.0.1:{port}" });
            server.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("ODATA_URL", $"http://127.0.0.1:{port}/CustomerOfficeService/");
            Platform.Init();
            // A new process on a new phone: App and RootPage keep "first start" flags and services in statics, the cache keeps the session.
            SimpleIoc.Default.Reset();
            Akavache.BlobCache.LocalMachine.InvalidateAll().Wait();
            foreach (var field in new[] { typeof(App), typeof(RootPage) }.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic)))
                if (field.FieldType == typeof(bool) || !field.FieldType.IsValueType)
                    field.SetValue(null, field.FieldType == typeof(bool) ? (object)true : null);
            host = new HostRunner(output);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ODATA_URL", null);
            SimpleIoc.Default.Reset();
            server.StopAsync().GetAwaiter().GetResult();
        }

        [Fact]
        public void TheSignInPageComesUpAndBackShowsThePromotions()
        {
            host.Start(() => new App());
            Assert.Contains("[LoginPage", host.Screen.Text);

            host.Execute("back");
            Assert.Contains("Свежая выпечка со скидкой 20%", host.Screen.Text);
            Assert.Contains("Двойные бонусы на молочные продукты", host.Screen.Text);
        }

        // An argument of the type a factory method takes: a title, an empty model, an empty list.
        private static object Argument(Type type)
        {
            if (type == typeof(string)) return "Title";
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type.IsValueType) return Activator.CreateInstance(type);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>))
                return Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(type.GetGenericArguments()));
            return type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null;
        }

        [Fact]
        public void EachMenuEntryAndEachFactoryPageLoadsForTheSignedInMember()
        {
            host.Start(() =>
            {
                var app = new App();
                var signedIn = App.AccountService.SignIn("+79000000001", "secret12");
                App.AccountService.Setup(signedIn.SessionId, signedIn.ContactId);
                MessagingCenter.Send(string.Empty, "AUTHENTICATED");
                return app;
            });
            host.Execute("menu");
            var entries = host.Screen.Text.Split('\n').SkipWhile(l => !l.StartsWith("--- side menu")).Skip(1)
                .Select(l => l.Trim()).Where(l => l.Contains(". tap: ") || l.Contains(". row: ")).ToList();
            Assert.NotEmpty(entries);
            foreach (var entry in entries)
            {
                host.Execute("tap " + entry.Split('.')[0]);
                while (Application.Current.MainPage.Navigation.ModalStack.Count > 0)
                    host.Execute("back");
                if (!host.Screen.Text.Contains("--- side menu"))
                    host.Execute("menu");
            }

            var made = Platform.Loop.Invoke(() => typeof(PlatfromPageFactory).GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(m => m.ReturnType == typeof(Page) && m.Name != "GetMenuPage")
                .Select(m => m.Invoke(null, m.GetParameters().Select(p => Argument(p.ParameterType)).ToArray()))
                .ToList());
            Assert.All(made, Assert.NotNull);
            Assert.DoesNotContain("app error", output + string.Join("\n", Platform.Notes));
            Assert.DoesNotContain("? screen", output.ToString());
        }
    }
}
