// Host stand-in for the phone's platform classes, written for this project: the classes the Android
// project registers with [assembly: Dependency] for the app's DependencyService.Get<...>() calls. Each
// prints what the phone would do (Platform.Note); ISaveAndLoad keeps its files in Platform.DataFolder.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Acr.UserDialogs;
using Jalnerel.Mobile;
using Jalnerel.Mobile.Common;
using Jalnerel.Mobile.Plugins.Files;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Host
{
    public static class Phone
    {
        /// <summary>Registers the phone's classes in DependencyService; Platform.Init calls it.</summary>
        public static void Register()
        {
            DependencyService.Register<ICommon, Common>();
            DependencyService.Register<ISaveAndLoad, SaveAndLoad>();
            DependencyService.Register<IShowMap, ShowMap>();
            DependencyService.Register<IShowUrl, ShowUrl>();
            DependencyService.Register<IShowMail, MailComposer>();
            DependencyService.Register<IShowCalendar, CalendarApp>();
            DependencyService.Register<ISocialSharing, SocialSharing>();
            DependencyService.Register<IImageResizer, ImageResizer>();
            DependencyService.Register<IDataBridge, DataBridge>();
            // Registers the Instance as it is at this call, so a later change of
            // UserDialogs.Instance does not reach DependencyService.
            DependencyService.RegisterSingleton(Acr.UserDialogs.UserDialogs.Instance);
        }

        private class Common : ICommon
        {
            private static readonly CultureInfo Russian = new CultureInfo("ru-RU");

            /// <summary>
            /// Always ru-RU, whatever the culture of the machine the host runs on.
            /// </summary>
            public CultureInfo GetCurrentCultureInfo() => Russian;

            public void SetLocale()
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = Russian;
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = Russian;
            }

            public void SetupApp() => Platform.Note("app set up: culture ru-RU");
        }

        private class SaveAndLoad : ISaveAndLoad
        {
            /// <summary>
            /// Path.GetFileName drops any folders from the name, so files with the same name in
            /// different folders share one file in DataFolder.
            /// </summary>
            private static string PathOf(string filename) => Path.Combine(Platform.DataFolder, Path.GetFileName(filename));

            public void Save(string filename, Stream stream)
            {
                using (var file = File.Create(PathOf(filename)))
                    stream.CopyTo(file);
            }

            public void Save(string filename, byte[] stream) => File.WriteAllBytes(PathOf(filename), stream);

            public Stream Load(string filename) => File.Exists(PathOf(filename)) ? File.OpenRead(PathOf(filename)) : null;

            public string GetPath(string item) => File.Exists(PathOf(item)) ? PathOf(item) : string.Empty;

            public string Upload(MediaFile file)
            {
                var name = Path.GetFileName(file.Path);
                using (var stream = file.GetStream())
                    Save(name, stream);
                return PathOf(name);
            }
        }

        private class ShowMap : IShowMap
        {
            public void ShowRoute(string startLatitude, string startLongitude, string endLatitude, string endLongitude) =>
                Platform.Note($"maps: route {startLatitude},{startLongitude} -> {endLatitude},{endLongitude}");

            public void ShowPoint(string pointLatitude, string pointLongitude) => Platform.Note($"maps: point {pointLatitude},{pointLongitude}");
        }

        private class ShowUrl : IShowUrl
        {
            public void OpenUrl(string Url) => Platform.Note("browser: " + Url);
        }

        private class MailComposer : IShowMail
        {
            public void ShowMail(string title, string description) => Platform.Note($"mail: {title}: {description}");
        }

        private class CalendarApp : IShowCalendar
        {
            public void ShowCalendar(DateTime date, string title, string description, string adress, double? latitude, double? longitude) =>
                Platform.Note($"calendar: {date:yyyy-MM-dd HH:mm} {title}: {description} at {adress} {latitude} {longitude}");
        }

        private class SocialSharing : ISocialSharing
        {
            public void SharingVK(string message, string imageUrl) => Platform.Note($"share to VK: {message} {imageUrl}");

            public void SharingFB(string message, string imageUrl) => Platform.Note($"share to Facebook: {message} {imageUrl}");
        }

        private class ImageResizer : IImageResizer
        {
            public byte[] ResizeImage(byte[] imageData, float width, float height)
            {
                Platform.Note($"image resized to {width}x{height}");
                // The bytes come back unchanged, so no resizing happens; only the note shows the
                // size that was asked for.
                return imageData;
            }
        }

        private class DataBridge : IDataBridge
        {
            public void LogOut() => Platform.Note("platform: signed out");
        }
    }
}
