/*
 * Platform hook that opens the URL it is given.
 */
namespace Jalnerel.Mobile
{
    public interface IShowUrl
    {
        void OpenUrl(string Url);
    }
}
