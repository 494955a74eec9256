/*
 * Holds a start time and a token, and reports how much of a five-minute window after that start
 * remains.
 */
using System;
using Xamarin.Forms;

namespace Jalnerel.Mobile
{
    public class ModelTimer
    {
        public ModelTimer()
        {
        }

        public DateTime TimeStart { get; set; }

        public string Token { get; set; }

        public TimeSpan? GetTimeLeft(DateTime newStartTime)
        {
            // Start 12:00 and asked at 12:03 gives 2 minutes. At or after 12:05 it gives null.
            if (TimeStart.AddMinutes(5) > newStartTime)
            {
                return TimeStart.AddMinutes(5) - newStartTime;
            }
            return null;
        }
    }
}
