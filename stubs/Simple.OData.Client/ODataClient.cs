// Stand-in for the Simple.OData.Client package, written for this project.
// It covers only what the callers use: functions read with GET, actions sent with POST,
// JSON answers, and WebRequestException for answers outside 2xx.
using System;
using System.Net;
using System.Net.Http;

namespace Simple.OData.Client
{
    /// <summary>Payload formats; only Json is spoken.</summary>
    public enum ODataPayloadFormat
    {
        Unspecified,
        Json
    }

    /// <summary>Settings of an ODataClient.</summary>
    public class ODataClientSettings
    {
        public Uri BaseUri { get; set; }
        public ODataPayloadFormat PayloadFormat { get; set; }
    }

    /// <summary>Entry point: For&lt;T&gt;() starts a request on the entity set named after T.</summary>
    public class ODataClient
    {
        // One HttpClient for every instance; each request builds its own message, so concurrent calls are safe.
        internal static readonly HttpClient Http = new HttpClient();

        private readonly ODataClientSettings settings;

        public ODataClient(ODataClientSettings settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));
            if (settings.BaseUri == null) throw new ArgumentException("BaseUri is required.", nameof(settings));
            this.settings = settings;
        }

        public IBoundClient<T> For<T>() where T : class
        {
            return new BoundClient<T>(settings.BaseUri, typeof(T).Name);
        }
    }

    /// <summary>In the real package this forces the V3 adapter assembly to load; nothing to do here.</summary>
    public static class V3Adapter
    {
        public static void Reference()
        {
        }
    }

    /// <summary>Thrown when the service answers with a status outside 2xx.</summary>
    public class WebRequestException : Exception
    {
        public WebRequestException(string message, HttpStatusCode code, string response)
            : base(message)
        {
            Code = code;
            Response = response;
        }

        public HttpStatusCode Code { get; }

        /// <summary>Raw response body.</summary>
        public string Response { get; }
    }
}
