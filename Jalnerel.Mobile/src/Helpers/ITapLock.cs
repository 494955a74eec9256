/*
 * Tap-lock state kept in a struct, so the property hands out copies of it.
 */
namespace Jalnerel.Mobile.Helpers
{
	public struct TapLockVars
	{
		public bool Locked;	
	}

	public interface ITapLock
	{
		TapLockVars TapLockVars { get; set; }
	}
}
