/*
 * Platform file hooks: save a stream or bytes under a file name, load it back, resolve a path, and
 * upload a picked media file.
 */
using System.IO;
using Plugin.Media.Abstractions;

namespace Jalnerel.Mobile.Plugins.Files
{
    public interface ISaveAndLoad
    {
        void Save(string filename, Stream stream);

        void Save(string filename, byte[] stream);

        Stream Load(string filename);

        string GetPath(string item);

        string Upload(MediaFile file);
    }
}
