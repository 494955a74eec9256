using System;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract; BonusCustomerOdataRepository (004) is its only implementer.
    /// </summary>
    public interface IBonusSharedRepository
    {
    }
}
