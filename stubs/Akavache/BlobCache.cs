// Stands in for Akavache's BlobCache: the app name and the LocalMachine cache.
namespace Akavache
{
    public static class BlobCache
    {
        public static string ApplicationName { get; set; }

        public static InMemoryBlobCache LocalMachine { get; } = new InMemoryBlobCache();
    }
}
