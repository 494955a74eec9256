// Stands in for Xamarin.Forms.Maps' Pin and PinType.
using System;

namespace Xamarin.Forms.Maps
{
    public enum PinType
    {
        Place,
        SearchResult
    }

    public class Pin
    {
        public PinType Type { get; set; }
        public Position Position { get; set; }
        public string Label { get; set; }
        public string Address { get; set; }

        public event EventHandler Clicked;

        /// <summary>For a host: reports a tap on this pin.</summary>
        public void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
        }
    }
}
