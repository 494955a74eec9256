/*
 * Derives from CustomException and passes the message straight to its base.
 */
namespace Common.Mobile.Exceptions
{
    public class InternalServerErrorException : CustomException
    {
        public InternalServerErrorException(string message)
            : base(message)
        {
        }
    }
}
