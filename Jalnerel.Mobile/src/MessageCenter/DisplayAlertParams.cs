/*
 * Property bag for an alert: title, cancel and destruction labels, button labels, and a callback
 * taking a string.
 */
using System;

namespace Jalnerel.Mobile.MessageCenter
{
	public class DisplayAlertParams 
	{
		public string Title { get; set; }
		public string Cancel { get; set; }
		public string Destruction { get; set; }
		public string[] Buttons { get; set; }
		public Action<string> Action { get; set; }
	}
}
