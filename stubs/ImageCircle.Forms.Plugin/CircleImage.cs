// Stands in for ImageCircle.Forms.Plugin.Abstractions; the app only imports the namespace, so the one type adds nothing to Image.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
    }
}
