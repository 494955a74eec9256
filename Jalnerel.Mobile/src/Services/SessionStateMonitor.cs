/*
 * Tracks the current session and user ids and saves them to the cache as a two-item array under
 * "Session", so a new instance restores them.
 */
using System;
using Jalnerel.Mobile.Constants;
using Jalnerel.Mobile.SharedServices.Account;
using Jalnerel.Mobile.SharedServices.Cache;

namespace Jalnerel.Mobile.Services
{
    public class SessionStateMonitor : ISessionStateMonitor
    {
        public Guid? SessionId
        {
            // While no session id is set, the anonymous session key is returned instead of null.
            get { return _sessionId ?? Constants.Constants.AnonymSessionKey; }
        }

        public Guid? UserId
        {
            get { return _userId; }
        }

        public void Update(Guid? sessionId, Guid? userId)
        {
            _sessionId = sessionId;
            _userId = userId;
            // The order sessionId, userId must match the ids[0] and ids[1] reads in the
            // constructor.
            _cacheService?.Put("Session", new[] { _sessionId, userId });
        }

        Guid? _sessionId;
        Guid? _userId;
        readonly ICacheService _cacheService;

        public SessionStateMonitor(ICacheService cacheService)
        {
            _cacheService = cacheService;
            var ids = _cacheService?.Get<Guid?[]>("Session");
            // When nothing is stored, both ids stay null.
            if (ids != null)
            {
                _sessionId = ids[0];
                _userId = ids[1];
            }
        }
    }
}
