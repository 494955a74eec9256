/*
 * Two sharing hooks, each taking a message and an image URL.
 */
namespace Jalnerel.Mobile
{
    public interface ISocialSharing
    {
		void SharingVK(string message, string imageUrl);

        void SharingFB(string message, string imageUrl);


    }
}
