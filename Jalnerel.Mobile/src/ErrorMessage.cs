/*
 * A plain holder for a numeric error code and two message strings: a default text and a
 * user-facing text.
 */
using Jalnerel.Mobile.Localize;
using Jalnerel.Mobile.SharedServices;
using Newtonsoft.Json;

namespace Jalnerel.Mobile
{
    public class ErrorMessage
    {
        public ErrorMessage()
        {
        }

        public int ErrorCode { get; set; }

        public string DefaultMessage { get; set; }

        public string UserMessage { get; set; }
    }
}
