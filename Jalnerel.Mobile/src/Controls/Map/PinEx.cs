/*
 * Pairs a map Pin with a Guid that ExtendedMap passes to its click command.
 */
using System;
using Xamarin.Forms.Maps;

namespace Jalnerel.Mobile.Controls.Map
{
    public class PinEx
    {
        public PinEx()
        {}
        
        public Guid Id { get; set; }

        public Pin Item { get; set; } 
    }
}
