namespace Jalnerel.Mobile.Controls
{
    /// <summary>
    /// The user's photo, drawn round by the ImageCircle plugin's renderer.
    /// </summary>
    public class CircleImage : ImageCircle.Forms.Plugin.Abstractions.CircleImage
    {
    }
}
