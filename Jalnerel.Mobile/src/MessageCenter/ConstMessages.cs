namespace Jalnerel.Mobile.MessageCenter
{
	/// <summary>
	/// Keys of the chat opening: OPEN_CHAT_REQUEST flags a pending request in the application
	/// properties, OPEN_CHAT_CHAT is the message that opens the chat.
	/// </summary>
	public static class ConstMessages
	{
		public const string OPEN_CHAT_REQUEST = "OPEN_CHAT_REQUEST";
		public const string OPEN_CHAT_CHAT = "OPEN_CHAT_CHAT";
	}
}
