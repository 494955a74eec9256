using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using DataProviders.Metadata;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Interfaces.Shared.BaseRepositories;
using Common.Mobile;

namespace DataProviders.Odata.Mobile.Shared.Repositories
{
    /// <summary>
    /// Base repository for manipulation with OData client
    /// </summary>
    [DataProvider(DataProviderType.Odata, false, IsBase = true)]
    public class BaseOdataRepository<TEntity, TKey> : IGetAllRepository<TEntity, TKey>, IGetOneRepository<TEntity, TKey>, IAddRepository<TEntity, TKey>, IUpdateRepository<TEntity, TKey>
        where TEntity : class, new()
        where TKey : struct
    {
        /// <summary>
        /// Gets or sets OData client.
        /// </summary>
        protected IOdataClient ServiceClient;
        /// <summary>
        /// Initialize OData repository with serviceclient.
        /// </summary>
        /// <param name="serviceClient">IOdataClient object.</param>
        public BaseOdataRepository(IOdataClient serviceClient)
        {
            // All requests from this repository go through this client; it is not checked for
            // null.
            ServiceClient = serviceClient;
        }

        /// <summary>
        ///  Create entity.
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="entity">Entity as data, which will be create</param>
        /// <returns>Id of created entity.</returns>
        public TKey? Add(Guid? sessionId, TEntity entity)
        {
            // Sends the "Create" action, since PostEntity is called from Create and takes that
            // name.
            return Create(sessionId, entity);
        }
        /// <summary>
        /// Get All  entity.
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <returns>List of entity</returns>
        public IEnumerable<TEntity> GetAll(Guid? sessionId)
        {
            // The CallerMemberName default is not relied on here; "GetAll" is named explicitly.
            return GetEntitySet(new
                {
                    SessionId = sessionId.ToString()
                },
                                    "GetAll");
        }
        /// <summary>
        /// Get entity by id.
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="id">Entity's id.</param>
        /// <returns>Entity as data, which has id</returns>
        public TEntity GetOne(Guid? sessionId, TKey? id)
        {
            // Sends the "Get" function through Get, so the method name here does not become the
            // URL.
            return Get(sessionId, id);
        }
        /// <summary>
        /// Update entity
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="entity">Entity as data, which will be updated.</param>
        /// <returns>Updated entity id </returns>
        public TKey? Update(Guid? sessionId, TEntity entity)
        {
            // The action name is the literal "Update", matching this method name.
            return PostEntity(sessionId, entity, "Update");
        }
        /// <summary>
        /// Get entity by Session and Id of entity
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="id">Entity's id</param>
        /// <returns>Entity by entity id and session id.</returns>
        public TEntity Get(Guid? sessionId, TKey? id)
        {
            // A missing entity comes back as a new empty TEntity, never null.
            return GetEntity(sessionId, id, "Get");
        }
        /// <summary>
        /// Parameters are passed through as given; the service function is always "Get".
        /// </summary>
        public TEntity Get(object parameters)
        {
            return GetEntity(parameters, "Get");
        }
        /// <summary>
        /// Create entity.
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="entity">Entity as data, which will be create</param>
        /// <returns>Id of created entity.</returns>
        public TKey? Create(Guid? sessionId, TEntity entity)
        {
            return PostEntity(sessionId, entity, "Create");
        }
        /// <summary>
        /// Delete entity
        /// </summary>
        /// <typeparam name="TInputParameter">Input parameter type.</typeparam>
        /// <param name="parameter">entity as data, which will be delete.</param>
        public void Delete<TInputParameter>(TInputParameter parameter) where TInputParameter : class, new()
        {
            // The returned BaseResult is discarded, so service failures show up only as thrown
            // exceptions.
            Post<TInputParameter>(parameter, "Delete");
        }

        #region .:Protected Methods:.

        /// <summary>
        /// Get entity.
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="id">Id of entity.</param>
        /// <param name="url">url of query.</param>
        /// <returns>Entity object.</returns>
        public TEntity GetEntity(Guid? sessionId, TKey? id, [CallerMemberName]string url = null)
        {
            // When url is omitted, CallerMemberName fills in the calling method's name, which
            // becomes the service function name; renaming a caller changes the request.
            var result = ServiceClient.Get<TEntity>(url, new
                {
                    SessionId = sessionId.ToString(),
                    Id = id.ToString()
                });
            // An entity that is not found gives a default-constructed TEntity, so callers cannot
            // tell it apart from null by reference.
            if (result == null)
            {
                result = new TEntity();
            }
            return result;
        }
        /// <summary>
        /// Get entity.
        /// </summary>
        /// <param name="parameters">parameters object.</param>
        /// <param name="url">url of query.</param>
        /// <returns>Entity object.</returns>
        public TEntity GetEntity(object parameters, [CallerMemberName]string url = null)
        {
             
            // Same not-found rule as the overload above: a new empty TEntity instead of null.
            var result = ServiceClient.Get<TEntity>(url, parameters);
            if (result == null)
            {
                result = new TEntity();
            }
            return result;
        }
        /// <summary>
        /// Get entity set.
        /// </summary>
        /// <param name="parameters">parameters.</param>
        /// <param name="url">url of query</param>
        /// <returns>List of entity.</returns>
        public IEnumerable<TEntity> GetEntitySet(object parameters, [CallerMemberName]string url = null)
        {
            // An empty or null response gives an empty list, never null.
            var response = ServiceClient.GetList<TEntity>(url, parameters);
            if (response == null)
            {
                response = new List<TEntity>();
            }

            return response;
        }

        /// <summary>
        /// Post entity query.
        /// </summary>
        /// <param name="sessionId">Session id.</param>
        /// <param name="entity">entity object.</param>
        /// <param name="url">Url of query</param>
        /// <returns>entity id.</returns>
        protected TKey? PostEntity(Guid? sessionId, TEntity entity, [CallerMemberName]string url = null)
        {
            // The session and entity are serialized into one JSON string, which ServiceClient then
            // wraps in an Up property.
            var input = new EntityInputParameter<TEntity>()
            {
                SessionId = sessionId,
                Entity = entity
            }.ToJson();
            // The service returns the key of the affected entity as a scalar; null means no value
            // came back.
            return ServiceClient.Post<TEntity, TKey>(url, input);
        }

        /// <summary>
        /// Post entity.
        /// </summary>
        /// <typeparam name="TInputParameter">Input parameters type.</typeparam>
        /// <typeparam name="TResult">Result type.</typeparam>
        /// <param name="entity">entity as data</param>
        /// <param name="url">url of query.</param>
        /// <returns>Result of query.</returns>
        protected TResult? Post<TInputParameter, TResult>(TInputParameter entity, [CallerMemberName]string url = null)
            where TInputParameter : class, new()
            where TResult : struct
        {
            // The action is bound to TEntity, not to TInputParameter; only the body comes from the
            // input.
            var inputParameter = entity.ToJson();

            // Input is serialized here, before the client adds the Up wrapper.
            return ServiceClient.Post<TEntity, TResult>(url, inputParameter);
        }
        /// <summary>
        /// Post entity.
        /// </summary>
        /// <typeparam name="TInputParameter">Input parameters type.</typeparam>
        /// <param name="entity">entity as data</param>
        /// <param name="url">url of query.</param>
        /// <returns>Result of query.</returns>
        protected string PostForString<TInputParameter>(TInputParameter entity, [CallerMemberName]string url = null)
                 where TInputParameter : class, new()
        {
            var inputParameter = entity.ToJson();

            // Returns the scalar string as is, without a status wrapper.
            return ServiceClient.PostForString<TEntity>(url, inputParameter);
        }
        /// <summary>
        /// Post entity.
        /// </summary>
        /// <typeparam name="TInputParameter">Input parameters type.</typeparam>
        /// <param name="entity">entity as data</param>
        /// <param name="url">url of query.</param>
        /// <returns>Result of query.</returns>
        protected BaseResult<TEntity, ResultInfo> Post<TInputParameter>(TInputParameter entity, [CallerMemberName]string url = null)
                 where TInputParameter : class, new()
        {
            var inputParameter = entity.ToJson();

            // The result is marked successful only when no exception was thrown.
            return ServiceClient.Post<TEntity>(url, inputParameter);
        }
        /// <summary>
        /// Post entitiy and get result object.
        /// </summary>
        /// <typeparam name="TInputParameter">Input parameters type.</typeparam>
        /// <typeparam name="TResult">Type of result.</typeparam>
        /// <param name="entity">entity as data</param>
        /// <param name="url">url of query.</param>
        /// <returns>Result of query.</returns>
        protected BaseResult<TResult, ResultInfo> PostForString<TInputParameter, TResult>(TInputParameter entity, [CallerMemberName]string url = null)
                 where TInputParameter : class, new()
        {
            var inputParameter = entity.ToJson();

            // The same serialize-then-wrap order as the other posts; TResult is read as a scalar.
            return ServiceClient.PostForString<TEntity, TResult>(url, inputParameter);
        }
        /// <summary>
        /// Post entitiy and get result object.
        /// </summary>
        /// <typeparam name="TInputParameter">Input parameters type.</typeparam>
        /// <typeparam name="TResult">Type of result.</typeparam>
        /// <param name="entity">entity as data</param>
        /// <param name="url">url of query.</param>
        /// <returns>Result of query.</returns>
        protected BaseResult<List<TResult>, ResultInfo> PostForEntitySet<TInputParameter, TResult>(TInputParameter entity, [CallerMemberName]string url = null)
                where TInputParameter : class, new() where TResult : class, new()
        {
            // Unlike the other posts, the input is not serialized here; PostForEntitySet
            // serializes it itself. The request path uses TResult's type name, not TEntity's.
            return ServiceClient.PostForEntitySet<TResult>(url, entity);
        }
        #endregion
    }
}
