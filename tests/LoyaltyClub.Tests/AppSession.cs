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

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// The app on the host stand-in against a server stand-in started on 127.0.0.1, as a new process on a
    /// new phone: a job's test drives it with the host's commands and reads the screen.
    /// </summary>
    public class AppSession : IDisposable
    {
        public const string Phone = "+79000000001", Password = "secret12";

        public readonly WebApplication Server;
        public readonly StringWriter Output = new StringWriter();
        public readonly HostRunner Host;

        public AppSession()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = LoyaltyServer.Program.Create(new[] { "--urls", $"http://127.0.0.1:{port}" });
            Server.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("ODATA_URL", $"http://127.0.0.1:{port}/CustomerOfficeService/");
            Platform.Init();
            // The app makes many backend calls off the UI thread: a longer quiet time before the screen is read.
            Platform.Loop.QuietMs = 600;
            // Pages of an earlier session stay subscribed to the app's messages (a sign-in reloads them);
            // the host's own subscriptions (Xamarin.*) stay.
            var subscriptions = (System.Collections.IDictionary)typeof(MessagingCenter)
                .GetField("_subscriptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MessagingCenter.Instance);
            Platform.Loop.Invoke(() =>
            {
                foreach (var key in subscriptions.Keys.Cast<Tuple<string, Type, Type>>().Where(k => !k.Item1.StartsWith("Xamarin.")).ToList())
                    subscriptions.Remove(key);
            });
            var toolkit = FormsToolkit.MessagingService.Current;
            ((System.Collections.IList)toolkit.GetType().GetField("_subscriptions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(toolkit)).Clear();
            // App and RootPage keep "first start" flags and services in statics, the cache keeps the session.
            SimpleIoc.Default.Reset();
            Akavache.BlobCache.LocalMachine.InvalidateAll().Wait();
            foreach (var field in new[] { typeof(App), typeof(RootPage) }.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.NonPublic)))
                if (field.FieldType == typeof(bool) || !field.FieldType.IsValueType)
                    field.SetValue(null, field.FieldType == typeof(bool) ? (object)true : null);
            Host = new HostRunner(Output);
        }

        public LoyaltyServer.ClubState State => LoyaltyServer.Program.StateOf(Server);

        public string Screen => Host.Screen.Text;

        /// <summary>Starts the app; the sign-in page comes up modal.</summary>
        public void Start() => Host.Start(() => new App());

        /// <summary>Starts the app and signs in as the seeded member through the sign-in page.</summary>
        public void StartSignedIn()
        {
            Start();
            Run("type 1 " + Phone, "type 2 " + Password, "tap 3");
        }

        public void Run(params string[] commands)
        {
            foreach (var command in commands)
                Host.Execute(command);
        }

        /// <summary>The number of the first screen line holding the text, for tap/type/pick.</summary>
        public int Line(string text)
        {
            // A page that loads in the background shows its lines a little later on a slow machine.
            for (var i = 0; i < 10 && !Lines(text).Any(); i++)
                Run("wait 1");
            var line = Lines(text).First();
            return int.Parse(line.Substring(0, line.IndexOf('.')));
        }

        /// <summary>Taps, one after another, the first line holding each text on the screen of the moment.</summary>
        public void Tap(params string[] texts)
        {
            foreach (var text in texts)
                Run("tap " + Line(text));
        }

        private System.Collections.Generic.IEnumerable<string> Lines(string text) =>
            Screen.Split('\n').Select(l => l.Trim()).Where(l => l.Contains(text) && l.Length > 0 && char.IsDigit(l[0]));

        /// <summary>Opens the side menu and taps its entry.</summary>
        public void OpenMenu(string entry)
        {
            if (!Screen.Contains("--- side menu"))
                Run("menu");
            Run("tap " + Line(entry));
        }

        public void Dispose()
        {
            // A dialog left open would stay on the next session's screen.
            for (var i = 0; i < 5 && Platform.Loop.Invoke(() => Platform.TopDialog()) != null; i++)
                Run("back");
            Environment.SetEnvironmentVariable("ODATA_URL", null);
            Server.StopAsync().GetAwaiter().GetResult();
        }
    }
}
