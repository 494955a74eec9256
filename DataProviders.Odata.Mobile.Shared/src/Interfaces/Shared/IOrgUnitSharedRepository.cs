using System;

namespace Interfaces.Shared
{
    /// <summary>
    /// Shared repository contract; OrgUnitCustomerOdataRepository (004) is its only implementer.
    /// </summary>
    public interface IOrgUnitSharedRepository
    {
    }
}
