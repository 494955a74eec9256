using System;
using System.Collections.Generic;

namespace Interfaces.Shared.BaseRepositories
{
    /// <summary>
    /// Reads one entity by its key.
    /// </summary>
    public interface IGetOneRepository<TEntity, TKey> where TKey : struct
    {
        TEntity GetOne(Guid? sessionId, TKey? id);
    }
}
