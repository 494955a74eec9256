/*
 * Turns exceptions from OData web requests into a readable message. GetODataError unwraps an
 * AggregateException to its inner WebRequestException and reads the response body as an OData
 * error. If that fails, it tries a plain object with a Message field, and then the raw body text.
 * It returns an empty container, not null, when there is no web response, and GetMessage uses it
 * to prefer the server's message.
 */
using System;
using Simple.OData.Client;
using Newtonsoft.Json;
using Jalnerel.Mobile.SharedServices;

namespace Jalnerel.Mobile.Helpers
{
    public static class VictoriaLKExceptions
    {
        public static string GetMessage(this Exception ex)
        {
            var msg = ex.Message;
            var odataError = ex.GetODataError();
            if(odataError != null){
                // GetODataError never returns null, so this branch always runs. ex.Message is used
                // when Error or Message is missing, but a present message with a null Value yields
                // null.
                msg = odataError?.Error?.Message != null ? odataError.Error.Message.Value : ex.Message;
            }
            return msg;
        }

        public static ODataErrorContainer GetODataError(this Exception inputException)
        {
            var exception = inputException;

            if (exception is AggregateException)
            {
                var aggregateException = exception as AggregateException;
                // Only the single inner exception is checked; any other exception type falls
                // through to the empty container.
                var webexception = aggregateException.InnerException as WebRequestException; 
                if (webexception != null)
                {
                    exception = webexception;
                }
            }

            if (exception is WebRequestException)
            {
                var requestException = exception as WebRequestException;

                if (requestException.Response != null)
                {
                    try
                    {
                        // A body like {"odata.error":{"code":"1","message":{"value":"Denied"}}}
                        // fills Error directly and is returned as is.
                        var odataErrContainer = JsonConvert.DeserializeObject<ODataErrorContainer>((exception as WebRequestException).Response);
                        if (odataErrContainer?.Error != null)
                        {
                            return odataErrContainer;
                        }
                        else
                        {
                            // Reached when the body parses but has no odata.error key, e.g.
                            // {"Message":"Denied"}; the exception's Code becomes the error code.
                            // If the body deserializes to null, reading Message throws and the
                            // catch below takes over.
                            var simpleErrContainer = JsonConvert.DeserializeObject<SimpleWebRequestErrorContainer>((exception as WebRequestException).Response);
                            return new ODataErrorContainer
                            {
                                Error = new ODataError()
                                {
                                    Message = new ODataErrorMessage { Value = simpleErrContainer.Message },
                                    Code = requestException.Code.ToString()
                                }
                            };
                        }
                    }
                    catch
                    {
                        // Bodies that are not JSON end here, with the raw response text as the
                        // message and no code.
                        return new ODataErrorContainer
                        {
                            Error = new ODataError()
                            {
                                Message = new ODataErrorMessage { Value = requestException.Response }
                            }
                        };
                    }
                }
            }

            return new ODataErrorContainer();
        }
    }
}

namespace Jalnerel.Mobile.SharedServices
{
    /// <summary>
    /// Mirrors {"odata.error":{"code":...,"message":{"lang":...,"value":...}}}; the JsonProperty
    /// names give the exact JSON keys.
    /// </summary>
    public class ODataErrorContainer
    {
        public ODataErrorContainer() { }

        [JsonProperty("odata.error")]
        public ODataError Error { get; set; }
    }

    public class ODataError{
        public ODataError(){}

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("message")]
        public ODataErrorMessage Message { get; set; }
    }

    public class ODataErrorMessage
    {
        public ODataErrorMessage(){}

        [JsonProperty("lang")]
        public string Lang { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    public class SimpleWebRequestErrorContainer
    {
        public SimpleWebRequestErrorContainer() { }

        [JsonProperty("Message")]
        public string Message { get; set; }
    }
}
