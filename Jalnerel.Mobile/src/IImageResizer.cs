/*
 * Resizes encoded image bytes to a given width and height and returns the resulting bytes.
 */
using System;
namespace Jalnerel.Mobile
{
    public interface IImageResizer
    {
        byte[] ResizeImage(byte[] imageData, Single width, Single height);

    }
}
