/*
 * Base class for the services here: it holds the session-state monitor they read session and user
 * ids from.
 */
using Jalnerel.Data.Utilities;
using Jalnerel.Helpers.Logger;
using Jalnerel.Mobile.SharedServices.Account;

namespace Jalnerel.Mobile.SharedServices
{
    public class BaseService
    {
        protected readonly ISessionStateMonitor sessionState;
        public BaseService(ISessionStateMonitor sessionState)
        {
            this.sessionState = sessionState;
        }
    }
}
