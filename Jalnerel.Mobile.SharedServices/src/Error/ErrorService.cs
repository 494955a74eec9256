/*
 * Looks up server-side error messages for the current session, passing each call straight to the
 * repository with no caching or conversion.
 */
using System.Collections.Generic;
using Interfaces.Customer;
using Jalnerel.Data.Models;
using Contracts.Shared;
using Contracts.Shared.Results;
using Interfaces.Shared;
using Jalnerel.Data.Utilities;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Interface;

namespace Jalnerel.Mobile.SharedServices.Error
{
    public class ErrorService : BaseService, IErrorService
    {
        IErrorMessageCustomerRepository _errorMessageCustomerRepository;

        public ErrorService(IErrorMessageCustomerRepository errorMessageCustomerRepository, ISessionStateMonitor sessionState)
            : base(sessionState)
        {
            _errorMessageCustomerRepository = errorMessageCustomerRepository;
        }

        public IEnumerable<ErrorMessage> GetAll()
        {
            // Not cached, so each call reaches the repository.
            var response = _errorMessageCustomerRepository.GetAll(sessionState.SessionId);
            return response;
        }

        public ErrorMessage GetByErrorCode(int errorCode)
        {
            // The code goes to the repository unchanged along with the session id, and its result
            // is returned as is.
            var response = _errorMessageCustomerRepository.GetByErrorCode(sessionState.SessionId, errorCode);
            return response;
        }
    }
}
