// Stand-in for the Simple.OData.Client package, written for this project.
// The request chain: Function or Action, then Set, then one of the execute methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Simple.OData.Client
{
    public interface IBoundClient<T> where T : class
    {
        IBoundClient<T> Function(string name);
        IBoundClient<T> Action(string name);
        IBoundClient<T> Set(object value);
        Task<IEnumerable<T>> FindEntriesAsync();
        Task<T> FindEntryAsync();
        Task<TResult> ExecuteAsScalarAsync<TResult>();
        Task<T> ExecuteAsSingleAsync();
    }

    /// <summary>
    /// Requests go out without reading the service's $metadata, which the package loads before its
    /// first request.
    /// </summary>
    internal class BoundClient<T> : IBoundClient<T> where T : class
    {
        private readonly Uri baseUri;
        private readonly string entitySet;
        private string operation;
        private object value;

        public BoundClient(Uri baseUri, string entitySet)
        {
            this.baseUri = baseUri;
            this.entitySet = entitySet;
        }

        /// <summary>
        /// Function and Action both only store the name. The HTTP verb comes from the execute
        /// method: GET for FindEntries and FindEntry, POST for ExecuteAsSingle and ExecuteAsScalar.
        /// The package chooses GET for a function and POST for an action.
        /// </summary>
        public IBoundClient<T> Function(string name) { operation = name; return this; }
        public IBoundClient<T> Action(string name) { operation = name; return this; }
        public IBoundClient<T> Set(object value) { this.value = value; return this; }

        public async Task<IEnumerable<T>> FindEntriesAsync()
        {
            var token = Unwrap(await SendAsync(HttpMethod.Get).ConfigureAwait(false));
            if (token is JArray) return token.ToObject<List<T>>();
            return token == null ? new List<T>() : new List<T> { token.ToObject<T>() };
        }

        public async Task<T> FindEntryAsync()
        {
            return ToEntity(await SendAsync(HttpMethod.Get).ConfigureAwait(false));
        }

        public async Task<T> ExecuteAsSingleAsync()
        {
            return ToEntity(await SendAsync(HttpMethod.Post).ConfigureAwait(false));
        }

        public async Task<TResult> ExecuteAsScalarAsync<TResult>()
        {
            var token = Unwrap(await SendAsync(HttpMethod.Post).ConfigureAwait(false));
            return token == null ? default(TResult) : token.ToObject<TResult>();
        }

        private static T ToEntity(JToken token)
        {
            token = Unwrap(token);
            if (token is JArray) token = token.FirstOrDefault();
            return token == null || token.Type == JTokenType.Null ? null : token.ToObject<T>();
        }

        // Takes the content of {"value": ...} when "value" is the only key besides OData annotations.
        private static JToken Unwrap(JToken token)
        {
            var obj = token as JObject;
            if (obj != null && obj["value"] != null
                && obj.Properties().All(p => p.Name == "value" || p.Name.Contains(".") || p.Name.StartsWith("@")))
            {
                token = obj["value"];
            }
            return token == null || token.Type == JTokenType.Null ? null : token;
        }

        // Sends the request; returns the parsed answer, or null for an empty body.
        private async Task<JToken> SendAsync(HttpMethod method)
        {
            var url = baseUri.AbsoluteUri.TrimEnd('/') + "/" + entitySet;
            if (!string.IsNullOrEmpty(operation)) url += "/" + operation;
            if (method == HttpMethod.Get) url += BuildQuery(value);

            using (var request = new HttpRequestMessage(method, url))
            {
                request.Headers.Accept.ParseAdd("application/json");
                if (method == HttpMethod.Post)
                {
                    var json = JsonConvert.SerializeObject(value ?? new object());
                    request.Content = new StringContent(json, Encoding.UTF8, "application/json");
                }
                using (var response = await ODataClient.Http.SendAsync(request).ConfigureAwait(false))
                {
                    var body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new WebRequestException(response.ReasonPhrase ?? response.StatusCode.ToString(), response.StatusCode, body);
                    }
                    if (string.IsNullOrWhiteSpace(body)) return null;
                    // Dates stay strings until a typed target asks for them, so string scalars come back unchanged.
                    using (var reader = new JsonTextReader(new StringReader(body)) { DateParseHandling = DateParseHandling.None })
                    {
                        return JToken.ReadFrom(reader);
                    }
                }
            }
        }

        // Public properties of the parameters object, in declaration order, as ?Name=literal&...
        private static string BuildQuery(object parameters)
        {
            if (parameters == null) return string.Empty;
            var pairs = parameters.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
                .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(ToLiteral(p.GetValue(parameters))))
                .ToList();
            return pairs.Count == 0 ? string.Empty : "?" + string.Join("&", pairs);
        }

        // OData V3 URI literal of a value.
        private static string ToLiteral(object value)
        {
            var culture = CultureInfo.InvariantCulture;
            if (value == null) return "null";
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is Enum) return Convert.ToInt64(value, culture).ToString(culture);
            if (value is double) return ((double)value).ToString("R", culture);
            if (value is float) return ((float)value).ToString("R", culture);
            if (value is DateTime) return Quote(((DateTime)value).ToString("o", culture));
            if (value is DateTimeOffset) return Quote(((DateTimeOffset)value).ToString("o", culture));
            if (value is byte || value is sbyte || value is short || value is ushort || value is int
                || value is uint || value is long || value is ulong || value is decimal)
            {
                return Convert.ToString(value, culture);
            }
            return Quote(Convert.ToString(value, culture));
        }

        private static string Quote(string text)
        {
            return "'" + text.Replace("'", "''") + "'";
        }
    }
}
