/*
 * Another CustomException subtype whose constructor forwards the message unchanged.
 */
namespace Common.Mobile.Exceptions
{
    public class UnauhorizedException : CustomException
    {
        public UnauhorizedException(string message)
            : base(message)
        {
        }
    }
}
