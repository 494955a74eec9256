/*
 * Wraps an exception in an OdataException, which carries either a parsed error body or the raw
 * response text. OdataExceptionConverter only looks inside Simple.OData.Client's
 * WebRequestException. For one of those, status codes in the unauthorized or not-found sets are
 * thrown as dedicated exceptions instead of being returned. Otherwise the response body is parsed
 * as an ErrorResult, and the raw text is kept when parsing fails.
 */
using System;
using Common.Mobile;
using Common.Mobile.Exceptions;
using Common.Mobile.Extensions;
using Common.Mobile.Helpers;
using Simple.OData.Client;
using Contracts.Shared.Results;

namespace DataProviders.Odata.Mobile.Shared.ExceptionHandling
{
    /// <summary>
    /// ODataException
    /// </summary>
    public class OdataException : Exception
    {
        /// <summary>
        /// Gets or sets Error result.
        /// </summary>
        public ErrorResult ErrorResult { get; set; }
        /// <summary>
        /// Gets or sets Response content
        /// </summary>
        public string ResponseContent { get; set; }
        /// <summary>
        /// Gets or sets Exception
        /// </summary>
        public Exception Exception { get; set; }
    }

    public class OdataExceptionConverter
    {
        /// <summary>
        /// Convert system exception to OData exception.
        /// </summary>
        /// <param name="exception">Exception</param>
        /// <returns>ODataException</returns>
        public OdataException ConvertTo(Exception exception)
        {
            var oDataexception = new OdataException { Exception = exception };
            
            if (exception is WebRequestException)
            {
                var requestExc = ((WebRequestException)exception);
                // Checked before any body parsing, so an unauthorized status always leaves
                // ConvertTo as a thrown UnauhorizedException and never as a return value.
                if (EnumHelper.IsIncludedIn<Enums.UnauthorizedHttpErrors>(requestExc.Code))
                {
                    throw new UnauhorizedException(String.Format("OData service returns \"{0}\", {1}", requestExc.Code,
                                                                 (int)requestExc.Code));
                }

                if (EnumHelper.IsIncludedIn<Enums.NotFoundHttpErrors>(requestExc.Code))
                {
                    throw new NotFoundException(String.Format("OData service returns \"{0}\", {1}", requestExc.Code,
                                                              (int)requestExc.Code));
                }

                // When TryToObject yields null, the code falls through and keeps the unparsed body
                // in ResponseContent instead.
                var errorResult = JsonConvertor.TryToObject<ErrorResult>(requestExc.Response);
                if (errorResult != null)
                {
                    oDataexception.ErrorResult = errorResult;
                    return oDataexception;
                }

                oDataexception.ResponseContent = requestExc.Response;
                return oDataexception;
            }
            // Any other exception type comes back wrapped, with ErrorResult and ResponseContent
            // both left null.
            return oDataexception;
        }
    }
}
