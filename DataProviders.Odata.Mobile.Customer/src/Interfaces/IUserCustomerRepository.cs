/*
 * Declares the password operations for a user: requesting a change, reactivating a request,
 * validating a temporary password or a token, and changing or updating the password.
 */
using Contracts.Customer.Parameters;
using Contracts.Shared;
using Contracts.Shared.Results;

namespace Interfaces.Customer
{
    /// <summary>
    /// Customer repository contract implemented by UserCustomerOdataRepository.
    /// </summary>
    public interface IUserCustomerRepository
    {
        BaseResult<string, ResultInfo> RequestPasswordChange(RequestPasswordChangeInputParameter parameter);
        /// <summary>
        /// ReactivatePasswordChangeRequest and ValidatePasswordChangeToken both take a
        /// TokenInputParameter and return a string in their result.
        /// </summary>
        BaseResult<string, ResultInfo> ReactivatePasswordChangeRequest(TokenInputParameter parameter);
        BaseResult<string, ResultInfo> ValidateTempPassword(ValidateTempPasswordInputParameter parameter);
        BaseResult<User, ResultInfo> ChangePassword(ChangePasswordInputParameter parameter);
        BaseResult<string, ResultInfo> ValidatePasswordChangeToken(TokenInputParameter parameter);
        BaseResult<User, ResultInfo> UpdatePassword(UpdatePasswordInputParameter parameter);
    }
}
