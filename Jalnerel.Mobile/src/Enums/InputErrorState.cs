namespace Jalnerel.Mobile.Enums
{
	/// <summary>
	/// The state of a registration field as an int for its trigger: Disabled shows no error, so
	/// it is the default 0.
	/// </summary>
	public enum InputErrorState
	{
		Disabled = 0,
		Error = 1
	}
}
