namespace Jalnerel.Mobile.Helpers.Enums
{
	/// <summary>
	/// The state of a card-binding field as an int for its trigger; None, the default 0, shows no
	/// error.
	/// </summary>
	public enum IdentificationFieldState
	{
		None = 0,
		Error = 1
	}
}
