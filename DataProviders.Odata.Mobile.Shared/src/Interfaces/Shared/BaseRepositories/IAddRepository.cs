using System;
using System.Collections.Generic;

namespace Interfaces.Shared.BaseRepositories
{
    /// <summary>
    /// Creates an entity and returns its new key.
    /// </summary>
    public interface IAddRepository<TEntity, TKey> where TKey : struct
    {
        TKey? Add(Guid? sessionId, TEntity entity);
    }
}
