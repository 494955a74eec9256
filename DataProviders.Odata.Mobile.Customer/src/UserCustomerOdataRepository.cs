/*
 * Builds on UserSharedOdataRepository and adds the password change flow. String results come from
 * PostForString with string as the result type. ChangePassword and UpdatePassword use the
 * single-type-argument Post, whose result is typed here as BaseResult<User, ResultInfo>. Each
 * method posts its parameter object under an operation name that matches the method.
 */
using Contracts.Shared;
using Interfaces.Customer;
using DataProviders.Odata.Mobile.Shared.Repositories;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using DataProviders.Metadata;
using Contracts.Customer.Parameters;
using Contracts.Shared.Results;


namespace DataProviders.Odata.Mobile.Customer
{
	[DataProviderAttribute(DataProviderType.Mobile, false)]
    public class UserCustomerOdataRepository : UserSharedOdataRepository, IUserCustomerRepository
    {
		public UserCustomerOdataRepository(IOdataClient serviceClient)
			: base(serviceClient)
		{}


        public BaseResult<string, ResultInfo> RequestPasswordChange(RequestPasswordChangeInputParameter parameter)
        {
            // Posts the request parameter under "RequestPasswordChange" and returns the string
            // result together with a ResultInfo.
            return PostForString<RequestPasswordChangeInputParameter, string>(parameter, "RequestPasswordChange");
        }

        public BaseResult<string, ResultInfo> ReactivatePasswordChangeRequest(TokenInputParameter parameter)
        {
            // ReactivatePasswordChangeRequest and ValidatePasswordChangeToken both take a
            // TokenInputParameter; only the operation name sent to the service tells them apart.
            return PostForString<TokenInputParameter, string>(parameter, "ReactivatePasswordChangeRequest");
        }


        public BaseResult<string, ResultInfo> ValidateTempPassword(ValidateTempPasswordInputParameter parameter)
        {
            // Posts the temporary password check under "ValidateTempPassword" and returns a string
            // result with a ResultInfo.
            return PostForString<ValidateTempPasswordInputParameter, string>(parameter, "ValidateTempPassword");
        }

        
        public BaseResult<User, ResultInfo> ChangePassword(ChangePasswordInputParameter parameter)
        {
            // Uses Post with one type argument, so the result carries a User rather than a string.
            return Post<ChangePasswordInputParameter>(parameter, "ChangePassword");
        }


        public BaseResult<string, ResultInfo> ValidatePasswordChangeToken(TokenInputParameter parameter)
        {
            // Same parameter type as ReactivatePasswordChangeRequest, posted instead under
            // "ValidatePasswordChangeToken".
            return PostForString<TokenInputParameter, string>(parameter, "ValidatePasswordChangeToken");
        }


        public BaseResult<User, ResultInfo> UpdatePassword(UpdatePasswordInputParameter parameter)
        {
            // Has the same call shape as ChangePassword, but with UpdatePasswordInputParameter and
            // the operation "UpdatePassword"; it also returns a User result.
            return Post<UpdatePasswordInputParameter>(parameter, "UpdatePassword");
        }
    }
}
