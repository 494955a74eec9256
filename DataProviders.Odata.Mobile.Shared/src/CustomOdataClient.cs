using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Common.Mobile;
using Common.Mobile.Extensions;
using Contracts.Shared.Results;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Simple.OData.Client;
using ResultInfo = Contracts.Shared.Results.ResultInfo;

namespace DataProviders.Odata.Mobile.Shared
{
    /// <summary>
    /// Custom OdataClient object.
    /// </summary>
    public class CustomOdataClient : ODataClient, IOdataClient
    {
        /// <summary>
        /// Gets or sets Service Reference for serviceClient.
        /// </summary>
        protected string ServiceReference { get; set; }
        /// <summary>
        /// ServiceContext for  CustomOdataClient.
        /// </summary>
        protected IServiceContext ServiceContext;
        /// <summary>
        /// initializer for  CustomOdataClient.
        /// </summary>
        /// <param name="serviceContext">Current serviceContext.</param>
        public CustomOdataClient(IServiceContext serviceContext) : base(
            new ODataClientSettings()
            {
                BaseUri = new Uri(serviceContext.ServiceReference),
                PayloadFormat = ODataPayloadFormat.Json
            })
        {
            // The base constructor already gets the same address as BaseUri; this copy is kept for
            // PostForEntitySet, which builds its own request URL outside the OData client.
            ServiceReference = serviceContext.ServiceReference;
        }
        /// <summary>
        /// Get List of entity.
        /// </summary>
        /// <typeparam name="TEntityData">Generic TEntityData.</typeparam>
        /// <param name="url">Url of service method.</param>
        /// <param name="parameters">parameters object.</param>
        /// <returns>List of TEntityData.</returns>
        public virtual IEnumerable<TEntityData> GetList<TEntityData>(string url, object parameters) where TEntityData : class
        {
            // Task.Run moves the async call to a thread-pool thread before blocking, so a caller's
            // synchronization context cannot deadlock the wait. GetAwaiter().GetResult() rethrows
            // the original exception rather than an AggregateException, so WebRequestException
            // reaches OdataExceptionConverter as is.
            return Task.Run(async () => await For<TEntityData>().Function(url).Set(parameters).FindEntriesAsync()).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Get  entity.
        /// </summary>
        /// <typeparam name="TEntityData">Generic TEntityData.</typeparam>
        /// <param name="url">Url of service method.</param>
        /// <param name="parameters">parameters object.</param>
        /// <returns>TEntityData.</returns>
        public virtual TEntityData Get<TEntityData>(string url, object parameters) where TEntityData : class
        {
            // Calls the service function named by url as a single-entry query; the repositories
            // replace a null result with an empty entity.
            return Task.Run(async () => await For<TEntityData>().Function(url).Set(parameters).FindEntryAsync()).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Post entity and get result.
        /// </summary>
        /// <typeparam name="TEntityData">Generic TEntityData.</typeparam>
        /// <typeparam name="TResult">Generic TResult</typeparam>
        /// <param name="url">Url of service method.</param>
        /// <param name="parameter">parameter object.</param>
        /// <returns>result</returns>
        public virtual TResult? Post<TEntityData, TResult>(string url, object parameter) where TEntityData : class where TResult : struct
        {
            // The action body always wraps the argument in a property named Up; the repositories
            // pass an already serialized JSON string here, so the service gets JSON inside a
            // string field.
            return Task.Run(async () => await For<TEntityData>()
                .Action(url)
                .Set(new
                {
                    Up = parameter
                })
                .ExecuteAsScalarAsync<TResult>()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Post entity and get result object.
        /// </summary>
        /// <typeparam name="TEntityData">Generic TEntityData.</typeparam>
        /// <param name="url">Url of service method.</param>
        /// <param name="parameter">parameter object.</param>
        /// <returns>result object.</returns>
        public string PostForString<TEntityData>(string url, object parameter) where TEntityData : class
        {
            return Task.Run(async () => await For<TEntityData>()
                .Action(url)
                .Set(new
                {
                    Up = parameter
                })
                .ExecuteAsScalarAsync<string>()).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Post entity and get BaseResult.
        /// </summary>
        /// <typeparam name="TEntityData">Generic TEntityData. post to entity</typeparam>
        /// <param name="url">Url of service method.</param>
        /// <param name="parameter">parameter object.</param>
        /// <returns>result object.</returns>
        public virtual BaseResult<TEntityData, ResultInfo> Post<TEntityData>(string url, object parameter) where TEntityData : class
        {
            // Any service failure surfaces as an exception from this wait, so the result below is
            // only built on success.
            var result = Task.Run(async () => await For<TEntityData>()
                .Action(url)
                .Set(new
                {
                    Up = parameter
                })
                .ExecuteAsSingleAsync()).GetAwaiter().GetResult();

            // Code 1 and Status 1 are set on every successful call; failures never reach this
            // line.
            return new BaseResult<TEntityData, ResultInfo>()
            {
                Entity = result,
                ResultInfo = new ResultInfo() { Code = 1, Status = 1 }
            };
        }
        /// <summary>
        /// Post and Get result.
        /// </summary>
        /// <typeparam name="TEntityData">Generic TEntityData.</typeparam>
        /// <typeparam name="TResult">Generic TResult.</typeparam>
        /// <param name="url">Url of service method.</param>
        /// <param name="parameter">parameter object.</param>
        /// <returns>Result.</returns>
        public virtual BaseResult<TResult, ResultInfo> PostForString<TEntityData, TResult>(string url, object parameter) where TEntityData : class
        {
            // Despite the name, TResult is not limited to string and is read as a scalar of
            // whatever type the caller asks for.
            var result = Task.Run(async () => await For<TEntityData>()
                .Action(url)
                .Set(new
                {
                    Up = parameter
                })
                .ExecuteAsScalarAsync<TResult>()).GetAwaiter().GetResult();
            return new BaseResult<TResult, ResultInfo>()
            {
                Entity = result,
                ResultInfo = new ResultInfo() { Code = 1, Status = 1 }
            };

        }

        /// <summary>
        /// Post and Get result without entity.
        /// </summary>
        /// <typeparam name="TResult">Generic TResult.</typeparam>
        /// <param name="url">URL of query.</param>
        /// <param name="parameter">parameter object</param>
        /// <returns>Result Object.</returns>
        public BaseResult<List<TResult>, ResultInfo> PostForEntitySet<TResult>(string url, object parameter) where TResult : class, new()
        {
            // Goes around the OData client with a raw HTTP POST, so its settings and error mapping
            // do not apply here and a failed status is returned as a result instead of thrown.
            using (var client = new HttpClient())
            {
                // The parameter is serialized twice: first into a JSON string, then that string is
                // embedded as the Up property of the outer JSON body.
                var content = new StringContent(new { Up = parameter.ToJson() }.ToJson(), Encoding.UTF8, "application/json");
                // The URL is the service reference, the result type's class name and the action,
                // for example base/Card/GetAll.
                var response = client.PostAsync(string.Format("{0}/{1}/{2}", ServiceReference, typeof(TResult).Name, url), content).Result;
                var contentAsString = response.Content.ReadAsStringAsync().Result;
                // The body is read before the status check even though an error body is discarded;
                // only Status 2 is set and Code keeps its default.
                if (!response.IsSuccessStatusCode)
                {
                    return new BaseResult<List<TResult>, ResultInfo>()
                    {
                        Entity = null,
                        ResultInfo = new ResultInfo() { Status = 2 }
                    };
                }
                // Expects an OData collection payload whose items sit under the "value" key; a
                // success response without that key throws when the dictionary is indexed.
                var result = contentAsString.ToObject<Dictionary<string, object>>()["value"].ToJson().ToObject<List<TResult>>();

                return new BaseResult<List<TResult>, ResultInfo>()
                {
                    Entity = result,
                    ResultInfo = new ResultInfo() { Code = 1, Status = 1 }
                };
            }
        }
    }
}
