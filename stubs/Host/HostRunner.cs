// Host stand-in for the phone and Xamarin.Forms' platform, written for this project:
// the user's hands. It starts the Application, runs one command at a time on the UI thread, sends
// Appearing/Disappearing as the pages on screen change (as the Android renderers do), and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Jalnerel.Mobile.Models;
using Jalnerel.Mobile.Pages.Account;
using Plugin.Geolocator;
using Plugin.Media;
using Xamarin.Forms;

namespace Host
{
    public class HostRunner
    {
        public const string Help = "commands: tap N, type N TEXT, enter N, pick N INDEX|yyyy-MM-dd|HH:mm, back, menu, "
            + "position LAT LON, photo PATH|none, social ID NAME, wait SECONDS, quit";

        private readonly TextWriter _out;
        private List<Page> _shown = new List<Page>();

        public HostRunner(TextWriter output)
        {
            _out = output ?? TextWriter.Null;
        }

        /// <summary>The screen printed last; the numbers of the commands refer to it.</summary>
        public Screen Screen { get; private set; }

        /// <summary>How long a command may keep the UI busy before the screen is printed anyway (ms).</summary>
        public int BoundMs { get; set; } = 10000;

        /// <summary>Creates the Application on the UI thread, starts it and prints the first screen. Call Platform.Init() first.</summary>
        public Application Start(Func<Application> create)
        {
            var app = Platform.Loop.Invoke(create);
            Platform.Loop.Invoke(app.SendStart);
            Show();
            return app;
        }

        /// <summary>Reads commands until quit or the end of the input.</summary>
        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
                if (!Execute(line))
                    break;
        }

        /// <summary>Runs one command and prints the screen after it; false after quit.</summary>
        public bool Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
                return true;
            _out.WriteLine("> " + line);
            var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words[0] == "quit")
                return false;
            string error = null;
            if (words[0] == "wait" && words.Length > 1 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                Thread.Sleep(TimeSpan.FromSeconds(seconds));
            else
                try { error = Platform.Loop.Invoke(() => Do(words)); }
                catch (Exception e) { error = "app error: " + e; }
            if (error != null)
                _out.WriteLine("? " + error);
            Show();
            return true;
        }

        private string Do(string[] words)
        {
            string text = words.Length > 2 ? words[2] : "";
            switch (words[0])
            {
                case "tap":
                case "type":
                case "enter":
                case "pick":
                    if (words.Length < 2 || !int.TryParse(words[1], out int n) || Screen == null || n < 1 || n > Screen.Targets.Count)
                        return "no line " + (words.Length > 1 ? words[1] : "given") + " on the screen";
                    var target = Screen.Targets[n - 1];
                    var action = words[0] == "tap" ? target.Tap
                        : words[0] == "type" ? (target.Type == null ? null : () => target.Type(text))
                        : words[0] == "enter" ? target.Enter
                        : target.Pick == null ? null : (Action)(() => target.Pick(text));
                    if (action == null)
                        return "line " + n + " (" + target.Text + ") takes no " + words[0];
                    if (target.Disabled)
                        return "line " + n + " is disabled";
                    action();
                    return null;
                case "back":
                    return Back();
                case "menu":
                    var flyout = FlyoutOnScreen();
                    if (flyout == null)
                        return "no side menu on this screen";
                    flyout.IsPresented = !flyout.IsPresented;
                    return null;
                case "position":
                    if (words.Length < 3 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                        || !double.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double lon))
                        return "position LAT LON";
                    CrossGeolocator.Current.SetPosition(lat, lon);
                    return null;
                case "photo":
                    if (words.Length < 2)
                        return "photo PATH|none";
                    var path = string.Join(" ", words.Skip(1));
                    CrossMedia.Current.NextFilePath = path == "none" ? null : Path.GetFullPath(path);
                    return null;
                case "social":
                    // The network's sign-in screen answers for this user as the Android renderers (folder 010) hand it
                    // to the app: VK the token, id, first and last name; Facebook also the Graph profile's full name.
                    if (words.Length < 2 || !long.TryParse(words[1], out long id))
                        return "social ID NAME";
                    var names = text.Split(' ', 2);
                    var user = new UserData { id = id, first_name = names[0], last_name = names.Length > 1 ? names[1] : null };
                    var token = Guid.NewGuid().ToString("N");
                    if (Screen.TopPage() is VkLoginPage)
                        SocialLoginPage<VKData>.SuccessfulLoginAction(new VKData { AccessToken = token, UserData = user });
                    else if (Screen.TopPage() is FbLoginPage)
                    {
                        user.name = text;
                        SocialLoginPage<FacebookData>.SuccessfulLoginAction(new FacebookData { AccessToken = token, ExpiresIn = 3600, State = token, UserData = user });
                    }
                    else
                        return "no VK or Facebook sign-in page on the screen";
                    return null;
                default:
                    return Help;
            }
        }

        // Android's back key: the dialog, else the top modal page, else the side menu, else the page (NavigationPage pops).
        private string Back()
        {
            var dialog = Platform.TopDialog();
            if (dialog != null)
            {
                dialog.Answer(dialog.CancelIndex);
                return null;
            }
            var main = Application.Current?.MainPage;
            if (main == null)
                return "no page";
            var modal = main.Navigation.ModalStack;
            if (modal.Count > 0)
            {
                if (!modal[modal.Count - 1].SendBackButtonPressed())
                    main.Navigation.PopModalAsync();
                return null;
            }
            var flyout = FlyoutOnScreen();
            if (flyout != null && flyout.IsPresented)
            {
                flyout.IsPresented = false;
                return null;
            }
            if (!main.SendBackButtonPressed())
                Platform.Note("back on the first page: the app would go to the background");
            return null;
        }

        private static FlyoutPage FlyoutOnScreen() => Screen.VisiblePages().OfType<FlyoutPage>().FirstOrDefault();

        private void Show()
        {
            if (!Settle())
                _out.WriteLine("(still busy after " + BoundMs / 1000.0 + " s)");
            try { Screen = Platform.Loop.Invoke(Screen.Read); }
            catch (Exception e) { Screen = null; _out.WriteLine("? screen: " + e); return; }
            _out.WriteLine(Screen.Text);
        }

        /// <summary>Lets the UI loop run until idle (or the bound), sending Appearing/Disappearing as pages come and go.</summary>
        private bool Settle()
        {
            long end = Environment.TickCount64 + BoundMs;
            for (int round = 0; round < 20; round++)
            {
                bool idle = Platform.Loop.WaitIdle((int)Math.Max(0, end - Environment.TickCount64));
                if (!Platform.Loop.Invoke(UpdateAppearing) || !idle)
                    return idle;
            }
            return true;
        }

        // As the renderers do: pages and views on screen get IsPlatformEnabled (Xamarin.Forms holds back
        // alerts and measuring until then) and pages are laid out to the screen's size.
        private bool UpdateAppearing()
        {
            var now = Screen.VisiblePages();
            if (now.Count > 0)
                Enable(now[0]);
            var screen = new Rectangle(Point.Zero, Device.Info.ScaledScreenSize);
            foreach (var page in now.Where(p => p.Bounds != screen))
                page.Layout(screen);
            bool changed = false;
            foreach (var page in Enumerable.Reverse(_shown).Where(p => !now.Contains(p)))
            {
                page.SendDisappearing();
                changed = true;
            }
            foreach (var page in now.Where(p => !_shown.Contains(p)))
            {
                page.SendAppearing();
                changed = true;
            }
            _shown = now;
            return changed;
        }

        private static void Enable(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
                visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }
    }
}
