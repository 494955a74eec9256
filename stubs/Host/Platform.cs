// Host stand-in for the phone and Xamarin.Forms' platform, written for this project:
// what Xamarin.Forms.Forms.Init does on Android (platform services, device info, idiom, the platform's
// own DependencyService classes) and the dialogs Xamarin.Forms asks the platform to show.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Host
{
    /// <summary>A dialog on top of the screen, waiting for one of its buttons (a prompt also has a text).</summary>
    public class Dialog
    {
        private readonly Action<Dialog, int> _answer;

        public Dialog(string kind, string title, string message, IEnumerable<string> buttons, Action<Dialog, int> answer, bool cancels = true)
        {
            Kind = kind;
            Title = title;
            Message = message;
            Buttons = buttons.Where(b => b != null).ToList();
            CancelIndex = cancels ? Buttons.Count - 1 : -1;
            _answer = answer;
        }

        public string Kind, Title, Message, Input;
        public List<string> Buttons;
        public int CancelIndex;

        /// <summary>Presses the button at this index (-1: closes the dialog without one).</summary>
        public void Answer(int index)
        {
            Platform.Close(this);
            _answer(this, index);
        }
    }

    public static class Platform
    {
        private static readonly List<Dialog> _dialogs = new List<Dialog>();
        private static readonly object _subscriber = new object();

        /// <summary>The UI thread; null before Init.</summary>
        public static UiLoop Loop { get; private set; }

        /// <summary>Where the host prints what the phone would do (opening a link, ...).</summary>
        public static TextWriter Out { get; set; } = Console.Out;

        /// <summary>Everything printed through Note, for tests.</summary>
        public static List<string> Notes { get; } = new List<string>();

        /// <summary>The app's own folder on the phone (isolated storage): a temp folder for this process.</summary>
        public static string DataFolder { get; } = Path.Combine(Path.GetTempPath(), "loyalty-host-" + Environment.ProcessId);

        public static RecordedUserDialogs UserDialogs => Acr.UserDialogs.UserDialogs.Instance as RecordedUserDialogs;

        /// <summary>Call once before creating the Application; later calls do nothing.</summary>
        public static void Init()
        {
            if (Loop != null)
                return;
            Directory.CreateDirectory(DataFolder);
            // The data folder is deleted when the process exits, so saved files and isolated
            // storage last for one run only, unlike the phone, where the app's storage outlives
            // the app.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(DataFolder, true); } catch (IOException) { } };
            Loop = new UiLoop
            {
                Busy = () => UserDialogs?.IsLoading == true,
                WaitsForUser = () => TopDialog() != null,
                Error = e => Note("app error: " + e),
            };
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            // Xamarin.Forms.Xaml's own [Dependency] classes are found by DependencyService in the loaded assemblies.
            typeof(Xamarin.Forms.Xaml.Extensions).Assembly.GetTypes();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IDeserializer, MemoryProperties>();
            Phone.Register();
            Log.Listeners.Add(new DelegateLogListener((c, m) => Console.Error.WriteLine("[xf " + c + "] " + m)));

            MessagingCenter.Subscribe<Page, AlertArguments>(_subscriber, "Xamarin.SendAlert", (p, a) => Open(new Dialog("alert",
                a.Title, a.Message, new[] { a.Accept, a.Cancel }, (d, i) => a.SetResult(a.Accept != null && i == 0))));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(_subscriber, "Xamarin.ShowActionSheet", (p, a) => Open(new Dialog("action sheet",
                a.Title, null, new[] { a.Destruction }.Concat(a.Buttons ?? new string[0]).Append(a.Cancel),
                (d, i) => a.SetResult(i >= 0 ? d.Buttons[i] : null), a.Cancel != null)));
            MessagingCenter.Subscribe<Page, PromptArguments>(_subscriber, "Xamarin.SendPrompt", (p, a) => Open(new Dialog("prompt",
                a.Title, a.Message, new[] { a.Accept, a.Cancel }, (d, i) => a.SetResult(i == 0 ? d.Input : null)) { Input = a.InitialValue ?? "" }));
        }

        /// <summary>Prints a line about what the phone does, and keeps it in Notes.</summary>
        public static void Note(string text)
        {
            lock (Notes)
                Notes.Add(text);
            Out.WriteLine("» " + text);
        }

        private static void Open(Dialog dialog)
        {
            lock (_dialogs)
                _dialogs.Add(dialog);
        }

        internal static void Close(Dialog dialog)
        {
            lock (_dialogs)
                _dialogs.Remove(dialog);
        }

        /// <summary>The dialog on top: the last Xamarin.Forms alert, sheet or prompt, else the Acr.UserDialogs one.</summary>
        public static Dialog TopDialog()
        {
            lock (_dialogs)
                if (_dialogs.Count > 0)
                    return _dialogs[_dialogs.Count - 1];
            var pending = UserDialogs?.Pending;
            return pending == null ? null : new Dialog("dialog", pending.Title, pending.Message, pending.Buttons, (d, i) => pending.Answer(i));
        }

        private class PlatformServices : IPlatformServices
        {
            private static readonly HttpClient Http = new HttpClient();

            public bool IsInvokeRequired => !Loop.IsUiThread;
            /// <summary>
            /// Always Light, whatever the system theme; Android reports the phone's own dark or
            /// light setting.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => Loop.Enqueue(action);
            public void StartTimer(TimeSpan interval, Func<bool> callback) => Loop.StartTimer(interval, callback);
            public Ticker CreateTicker() => new LoopTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// Only noted: no browser or other app opens for the link, and QuitApplication below
            /// leaves the app running, unlike Android, which starts an activity for the link and
            /// finishes the app's activity.
            /// </summary>
            public void OpenUriAction(Uri uri) => Note("open " + uri);
            public void QuitApplication() => Note("the app quits");
            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage();

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                var response = await Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
            }

            // Android's sizes in dp.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22, NamedSize.Body => 16,
                NamedSize.Caption => 12, NamedSize.Header => 96, NamedSize.Subtitle => 16, NamedSize.Title => 24, _ => 14,
            };

            // No native views: every control asks for a plain size within its constraints.
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 40)));
        }

        private class PhoneInfo : DeviceInfo
        {
            public PhoneInfo()
            {
                CurrentOrientation = DeviceOrientation.Portrait;
            }

            /// <summary>
            /// Fixed at 720 by 1280 with a scaling factor of 1, so the scaled size equals the pixel
            /// size; on Android the scaled size is the pixel size divided by the display density.
            /// </summary>
            public override Size PixelScreenSize => new Size(720, 1280);
            public override Size ScaledScreenSize => PixelScreenSize;
            public override double ScalingFactor => 1;
        }

        // Drives Xamarin.Forms animations from a 16 ms timer on the UI loop while they run.
        private class LoopTicker : Ticker
        {
            private int _generation;
            private bool _on;

            protected override void EnableTimer()
            {
                if (_on)
                    return;
                _on = true;
                int generation = ++_generation;
                Loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
                {
                    if (!_on || generation != _generation)
                        return false;
                    SendSignals();
                    return _on && generation == _generation;
                });
            }

            protected override void DisableTimer() => _on = false;
        }

        // Application.SystemResources: the Device.Styles keys, as on Android.
        public class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                var dictionary = new ResourceDictionary();
                foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                    Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey, Device.Styles.CaptionStyleKey })
                    dictionary[key] = new Style(typeof(Label));
                return dictionary;
            }
        }

        // Application.Properties, kept in memory for the life of the process.
        public class MemoryProperties : IDeserializer
        {
            private static readonly Dictionary<string, object> Saved = new Dictionary<string, object>();

            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                lock (Saved)
                    return Task.FromResult<IDictionary<string, object>>(new Dictionary<string, object>(Saved));
            }

            /// <summary>
            /// Values are kept as the same objects rather than serialized, and they are gone when
            /// the process ends, whereas Xamarin.Forms' own deserializer writes them to a file in
            /// isolated storage.
            /// </summary>
            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                lock (Saved)
                {
                    Saved.Clear();
                    foreach (var pair in properties)
                        Saved[pair.Key] = pair.Value;
                }
                return Task.CompletedTask;
            }
        }

        private class FolderStorage : IIsolatedStorageFile
        {
            private static string Full(string path) => Path.Combine(DataFolder, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
                OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
