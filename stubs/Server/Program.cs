// Stand-in for the club's OData backend, written for this project.
// Entry point and routing. Functions come as GET {base}{Set}/{Operation}?Name='text'&Other=5 (OData V3 literals),
// actions as POST {base}{Set}/{Operation} with {"Up":"<JSON text of the parameter object>"}; both shapes are
// what stubs/Simple.OData.Client and CustomOdataClient send. Answers: {"value":[...]} for functions,
// {"value":x} or a bare entity for actions, and {"odata.error":{...}} with HTTP 400 for errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LoyaltyServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Create(args).Run();
        }

        /// <summary>
        /// Builds the server. Arguments: --urls (default http://127.0.0.1:5080) and --seed (default seed.json
        /// beside the assembly). The state object is in the services: see <see cref="StateOf"/>.
        /// </summary>
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            var state = ClubState.Load(builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(state);
            var app = builder.Build();
            var handlers = new Handlers(state);
            app.MapMethods("{**path}", new[] { "GET", "POST" }, context => Serve(context, handlers));
            return app;
        }

        public static ClubState StateOf(WebApplication app)
        {
            return app.Services.GetRequiredService<ClubState>();
        }

        private static async Task Serve(HttpContext context, Handlers handlers)
        {
            // "//" in the path gives empty segments, which are dropped; the last two name the set and the operation.
            var segments = (context.Request.Path.Value ?? string.Empty).Split('/', StringSplitOptions.RemoveEmptyEntries);
            Reply reply;
            if (segments.Length < 2)
            {
                reply = Reply.Error(404, "404", "Операция не найдена");
            }
            else
            {
                JObject parameters = null;
                try
                {
                    parameters = context.Request.Method == "GET"
                        ? FromQuery(context.Request.Query)
                        : FromBody(await new StreamReader(context.Request.Body).ReadToEndAsync());
                }
                catch (JsonException)
                {
                }
                reply = parameters == null
                    ? Reply.Error(400, Handlers.BadRequest, Handlers.Text(Handlers.BadRequest))
                    : handlers.Invoke(segments[segments.Length - 2] + "/" + segments[segments.Length - 1], parameters);
            }
            context.Response.StatusCode = reply.Status;
            if (reply.Body != null)
            {
                context.Response.ContentType = "application/json; charset=utf-8";
                await context.Response.WriteAsync(reply.Body.ToString(Formatting.None));
            }
        }

        // Query values are V3 literals: 'text' with '' for a quote, bare numbers and booleans, null.
        private static JObject FromQuery(IQueryCollection query)
        {
            var result = new JObject();
            foreach (var pair in query.Where(p => !p.Key.StartsWith("$")))
            {
                var text = pair.Value.ToString();
                var quoted = Regex.Match(text, "^[A-Za-z.]*'(.*)'$", RegexOptions.Singleline);
                result[pair.Key] = text == "null" ? JValue.CreateNull()
                    : quoted.Success ? new JValue(quoted.Groups[1].Value.Replace("''", "'")) : new JValue(text);
            }
            return result;
        }

        // The body is {"Up":"<JSON text>"}; the text is parsed again. A body without Up is taken as it is.
        private static JObject FromBody(string body)
        {
            if (string.IsNullOrWhiteSpace(body)) return new JObject();
            var outer = JObject.Parse(body);
            var up = outer.GetValue("Up", StringComparison.OrdinalIgnoreCase);
            if (up == null) return outer;
            if (up.Type == JTokenType.String)
            {
                var text = (string)up;
                return string.IsNullOrWhiteSpace(text) || text == "null" ? new JObject() : JObject.Parse(text);
            }
            return up as JObject ?? new JObject();
        }
    }

    /// <summary>An answer: status and JSON body (none for 204).</summary>
    public class Reply
    {
        private static readonly JsonSerializer Json = JsonSerializer.CreateDefault();

        public int Status { get; private set; }
        public JToken Body { get; private set; }

        /// <summary>A function's answer: {"value":[...]}.</summary>
        public static Reply Set<T>(IEnumerable<T> items)
        {
            return new Reply { Status = 200, Body = new JObject { ["value"] = JArray.FromObject(items.ToList(), Json) } };
        }

        /// <summary>A single-entry function's answer: the collection with 0 or 1 items.</summary>
        public static Reply One<T>(T item) where T : class
        {
            return Set(item == null ? new List<T>() : new List<T> { item });
        }

        /// <summary>A scalar action result: {"value":x}.</summary>
        public static Reply Value(object value)
        {
            return new Reply { Status = 200, Body = new JObject { ["value"] = value == null ? JValue.CreateNull() : JToken.FromObject(value, Json) } };
        }

        /// <summary>An entity action result: the bare entity, or 204 without one.</summary>
        public static Reply Entity(object entity)
        {
            return entity == null ? new Reply { Status = 204 } : new Reply { Status = 200, Body = JToken.FromObject(entity, Json) };
        }

        public static Reply Error(int status, string code, string message)
        {
            var error = new JObject { ["code"] = code, ["message"] = new JObject { ["lang"] = "ru-RU", ["value"] = message } };
            return new Reply { Status = status, Body = new JObject { ["odata.error"] = error } };
        }
    }

    /// <summary>A business error: answered as HTTP 400 with its numeric code.</summary>
    public class ODataException : Exception
    {
        public ODataException(string code) : base(Handlers.Text(code))
        {
            Code = code;
        }

        public string Code { get; }
    }

    /// <summary>The parameters of one request, read by name without regard to case.</summary>
    public class Call
    {
        public Call(JObject parameters)
        {
            Parameters = parameters;
        }

        public JObject Parameters { get; }

        public JToken Token(params string[] names)
        {
            return names.Select(n => Parameters.GetValue(n, StringComparison.OrdinalIgnoreCase))
                .FirstOrDefault(t => t != null && t.Type != JTokenType.Null);
        }

        public string Text(params string[] names)
        {
            var token = Token(names);
            return token == null ? null : token.Type == JTokenType.Date ? token.ToObject<DateTime>().ToString("o") : (string)token;
        }

        /// <summary>A Guid, or null when absent, empty or not a Guid.</summary>
        public Guid? Id(params string[] names)
        {
            Guid id;
            return Guid.TryParse(Text(names), out id) ? id : (Guid?)null;
        }

        public Guid MustId(params string[] names)
        {
            var id = Id(names);
            if (id == null) throw new ODataException(Handlers.BadRequest);
            return id.Value;
        }

        public int Int(string name, int fallback = 0)
        {
            int value;
            return int.TryParse(Text(name), out value) ? value : fallback;
        }

        public decimal Decimal(string name)
        {
            var token = Token(name);
            return token == null ? 0 : token.ToObject<decimal>();
        }

        public DateTime? Date(string name)
        {
            var token = Token(name);
            return token == null ? null : token.ToObject<DateTime?>();
        }

        public bool Bool(string name)
        {
            return string.Equals(Text(name), "true", StringComparison.OrdinalIgnoreCase);
        }

        public T Object<T>(string name) where T : class
        {
            var token = Token(name);
            return token == null ? null : token.ToObject<T>();
        }

        public Guid? SessionId
        {
            get { return Id("SessionId", "prSessionID"); }
        }
    }
}
