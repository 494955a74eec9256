/*
 * Declares login, which returns an Identity in its result, and logout, which returns nothing.
 */
using Contracts.Shared;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using Interfaces.Shared;
using System;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract implemented by IdentitySharedOdataRepository.
    /// </summary>
    public interface IIdentitySharedRepository
    {
        /// <summary>
        /// Here the session id comes last, after the login and password.
        /// </summary>
        BaseResult<Identity, ResultInfo> Login(string login, string password, Guid? sessionId);
        void Logout(LogoutInputParameter parameter);
    }
}
