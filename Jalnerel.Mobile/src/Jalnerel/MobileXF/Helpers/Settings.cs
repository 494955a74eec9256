/*
 * Holds a constant delay of 60 seconds, named for SMS confirmation.
 */
namespace Jalnerel.MobileXF.Helpers
{
    public class Settings
    {
        public const int ConfirmSmsDelayInSeconds = 60;
    }
}
