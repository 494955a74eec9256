/*
 * Reads server error messages, either the whole list or one matched by its numeric code.
 */
using System.Collections.Generic;
using Contracts.Shared;

namespace Jalnerel.Mobile.SharedServices.Error
{
    public interface IErrorService
    {
        IEnumerable<ErrorMessage> GetAll();
        ErrorMessage GetByErrorCode(int errorCode);
    }
}
