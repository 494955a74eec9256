/*
 * Subclass of CustomException whose constructor only forwards the given message to it.
 */
using Common.Mobile.Exceptions;

namespace Common.Mobile.Exceptions
{
    public class NotFoundException : CustomException
    {
        public NotFoundException(string message)
            : base(message)
        {
        }
    }
}
