// Stands in for Plugin.Media's CrossMedia: the device camera and gallery, fed by a host.
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static DeviceMedia Current { get; } = new DeviceMedia();
    }

    public class DeviceMedia
    {
        public bool IsCameraAvailable { get; set; } = true;
        public bool IsTakePhotoSupported { get; set; } = true;
        public bool IsPickPhotoSupported { get; set; } = true;

        /// <summary>For a host: the file the next photo call hands back; null means the user cancelled.</summary>
        public string NextFilePath { get; set; }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            return Task.FromResult(NextFile());
        }

        public Task<MediaFile> PickPhotoAsync()
        {
            return Task.FromResult(NextFile());
        }

        private MediaFile NextFile()
        {
            return NextFilePath == null ? null : new MediaFile(NextFilePath);
        }
    }
}
