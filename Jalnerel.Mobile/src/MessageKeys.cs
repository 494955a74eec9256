namespace Jalnerel.Mobile
{
	/// <summary>
	/// MessagingService keys; Alert is the one App.OnStart subscribes to show an alert.
	/// </summary>
	public static class MessageKeys
	{
		public const string Alert = "message";
	}
}
