/*
 * Platform hook that shows a calendar event; the latitude and longitude may be null.
 */
using System;
namespace Jalnerel.Mobile
{
    public interface IShowCalendar
    {
        void ShowCalendar(DateTime date, string title, string description, string adress, double? latitude, double? longitude);
    }
}
