using System;
using System.Collections.Generic;

namespace Interfaces.Shared.BaseRepositories
{
    /// <summary>
    /// Updates an entity and returns its key.
    /// </summary>
    public interface IUpdateRepository<TEntity, TKey> where TKey : struct
    {
        TKey? Update(Guid? sessionId, TEntity entity);
    }
}
