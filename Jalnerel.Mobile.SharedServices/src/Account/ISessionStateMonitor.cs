using System;

namespace Jalnerel.Mobile.SharedServices.Account
{
    /// <summary>
    /// Holds the current session and user ids. Both are nullable, so they can be cleared by passing
    /// null to Update.
    /// </summary>
    public interface ISessionStateMonitor
    {
        /// <summary>
        /// Идентификатор сессии.
        /// </summary>
        Guid? SessionId { get;  }
        
        /// <summary>
        /// Идентификатор текущего пользователя.
        /// </summary>
        Guid? UserId { get;  }
        
        void Update(Guid? sessionId, Guid? userId);
    }
}
