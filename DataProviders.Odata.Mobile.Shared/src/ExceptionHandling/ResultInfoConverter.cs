/*
 * Maps an OdataException to a failure ResultInfo. The code and message come from the parsed error
 * when there is one.
 */
using Common.Mobile.Extensions;
using Contracts.Shared.Results;

namespace DataProviders.Odata.Mobile.Shared.ExceptionHandling
{
    public class ResultInfoConverter
    {
        /// <summary>
        /// Convert OData exceptin to Result info.
        /// </summary>
        /// <param name="exception">ODataExceprions</param>
        /// <returns>ResultInfo</returns>
        public ResultInfo ConvertTo(OdataException exception)
        {
            var result = new ResultInfo();
            if (exception.ErrorResult != null && exception.ErrorResult.Error != null)
            {
                // GetValueOrDefault turns a code that ToInt cannot convert into 0.
                result.Code = exception.ErrorResult.Error.Code.ToInt().GetValueOrDefault();
                result.ErrorMessage = exception.ErrorResult.Error.Message.Value;
            }
            else
            {
                // Without a parsed error, ErrorMessage stays unset.
                result.Code = 2;
            }

            // Status is set to 2 on every path.
            result.Status = 2;
            return result;
        }
    }
}
