/*
 * Logs a user in by packing the login, the password and the session id into a LoginInputParameter
 * and posting it to the Login operation through the inherited Post helper. The resulting
 * BaseResult holds the Identity and a ResultInfo.
 */
using System;
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    [DataProvider(DataProviderType.Odata)]
    public class IdentitySharedOdataRepository : BaseOdataRepository<Identity, Guid>, IIdentitySharedRepository
    {
        public IdentitySharedOdataRepository(IOdataClient serviceClient) : base(serviceClient)
        {
        }

        public BaseResult<Identity, ResultInfo> Login(string login, string password, Guid? sessionId)
        {
            var parameters = new LoginInputParameter
            {
                Login = login,
                Password = password,
                SessionId = sessionId,
                Ip=Guid.NewGuid().ToString()
            };
            // The result of the inherited Post helper is returned as is, with no checks in this
            // method.
            return Post(parameters, "Login");
        }

        public void Logout(LogoutInputParameter parameter)
        {
        }
    }
}
