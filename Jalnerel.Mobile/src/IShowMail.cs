/*
 * Platform hook that opens mail with a title and a description.
 */
namespace Jalnerel.Mobile
{
    public interface IShowMail
    {
        void ShowMail(string title, string description);
    }
}
