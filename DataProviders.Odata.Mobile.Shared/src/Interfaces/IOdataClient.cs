/*
 * Declares the client contract that repositories use to reach an OData service. Each method takes
 * a URL and a parameters object. The methods differ in what they return: a list, a single entity,
 * a nullable struct, a raw string, or a BaseResult that pairs data with ResultInfo.
 */
using System.Collections.Generic;
using Contracts.Shared.Results;

namespace DataProviders.Odata.Mobile.Shared.Interfaces
{
    public interface IOdataClient
    {
        IEnumerable<TEntityData> GetList<TEntityData>(string url, object parameters)
            where TEntityData : class;

        TEntityData Get<TEntityData>(string url, object parameters)
            where TEntityData : class;

        TResult? Post<TEntityData, TResult>(string url, object parameters)
            where TEntityData : class
            where TResult : struct;

        string PostForString<TEntityData>(string url, object parameters)
            where TEntityData : class;

        BaseResult<TEntityData, ResultInfo> Post<TEntityData>(string url, object parameter)
            where TEntityData : class;

        BaseResult<TResult, ResultInfo> PostForString<TEntityData, TResult>(string url, object parameter)
            where TEntityData : class;

        /// <summary>
        /// The new() constraint lets implementations create TResult instances for each item they
        /// fill.
        /// </summary>
        BaseResult<List<TResult>, ResultInfo> PostForEntitySet<TResult>(string url, object parameter)
            where TResult : class, new();
    }
}
