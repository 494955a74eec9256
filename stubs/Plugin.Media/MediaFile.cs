// Stands in for Plugin.Media.Abstractions' MediaFile and StoreCameraMediaOptions.
using System.IO;

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// Only Directory and Name here; the plugin's options also cover camera choice, photo size,
    /// compression and saving to the album.
    /// </summary>
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            return File.OpenRead(Path);
        }
    }
}
