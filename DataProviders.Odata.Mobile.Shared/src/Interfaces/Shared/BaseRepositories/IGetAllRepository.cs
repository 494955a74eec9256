using System;
using System.Collections.Generic;

namespace Interfaces.Shared.BaseRepositories
{
    /// <summary>
    /// Reads every entity of a set.
    /// </summary>
    public interface IGetAllRepository<TEntity, TKey>
    {
        IEnumerable<TEntity> GetAll(Guid? sessionId);
    }
}
