using System;
using Contracts.Shared.Results;
using DataProviders.Odata.Mobile.Shared.ExceptionHandling;

namespace DataProviders.Odata.Mobile.Shared.Extensions
{
    /// <summary>
    /// Class for convert exceptions to result
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Convert Exception to Result info object.
        /// </summary>
        /// <param name="exception">Exception</param>
        /// <returns>Result info object</returns>
        public static ResultInfo ConvertToResultInfo(this Exception exception)
        {
            // Unauthorized and not-found HTTP codes throw here, in the converter, instead of
            // becoming a ResultInfo.
            OdataException odataException = new OdataExceptionConverter().ConvertTo(exception);
            return new ResultInfoConverter().ConvertTo(odataException);
        }
    }
}
