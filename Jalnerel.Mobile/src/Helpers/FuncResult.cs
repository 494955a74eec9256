/*
 * Immutable result of a service call: error flag, returned value and message, all set only in the
 * constructor.
 */
namespace Jalnerel.Mobile.Helpers
{
    public class FuncResult<T>
    {
        public FuncResult(bool isError, T resault, string message = "")
        {
            IsError = isError;
            Resault = resault;
            Message = message;
        }

        public bool IsError { get; }

        public T Resault { get; }

        public string Message { get; }
    }
}
