/*
 * Runs OData repositories against an HttpListener on a free loopback port. The listener serves one
 * canned response and reports the method and unescaped path of the request it received. One test
 * checks the URL a card query is sent to and how the JSON value array maps onto card fields. The
 * other checks that a 400 answer reaches the caller as WebRequestException, carrying the status
 * and the raw body.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using DataProviders.Odata.Mobile.Customer;
using DataProviders.Odata.Mobile.Shared;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using Simple.OData.Client;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// A 004 repository through CustomOdataClient against a loopback listener that answers one request.
    /// </summary>
    public class DataLayerTests
    {
        private class Context : IServiceContext
        {
            public string ServiceReference { get; set; }
        }

        private static (HttpListener listener, string url) Listen()
        {
            // Port 0 makes the OS choose a free port. The probe is stopped so that HttpListener
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener requires its prefixes to end with '/'.
            var url = $"http://127.0.0.1:{port}/svc/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            return (listener, url);
        }

        /// <summary>
        /// The task finishes only after one request has been answered. Awaiting it after the
        /// repository call yields the request line the repository sent.
        /// </summary>
        private static Task<string> AnswerOnce(HttpListener listener, int status, string body)
        {
            return Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                // Unescaping lets the quoted ids compare literally, e.g. %27 becomes '.
                var request = context.Request.HttpMethod + " " + Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                return request;
            });
        }

        [Fact]
        public async Task CardsOfAContactComeFromTheFunctionUnderTheirSet()
        {
            var (listener, url) = Listen();
            using (listener)
            {
                var session = Guid.NewGuid();
                var contact = Guid.NewGuid();
                var card = Guid.NewGuid();
                // Started before the call so that the listener is already waiting when the request
                // arrives.
                var served = AnswerOnce(listener, 200,
                    "{\"odata.metadata\":\"x\",\"value\":[{\"Id\":\"" + card + "\",\"Number\":\"2900000000017\",\"Balance\":12.5}]}");
                var repository = new CardCustomerOdataRepository(new CustomOdataClient(new Context { ServiceReference = url }));

                var cards = repository.GetAllByContact(session, contact).ToList();

                // Both ids go in the query string as quoted literals, under the Card set and its
                // GetAllByContact function.
                Assert.Equal($"GET /svc/Card/GetAllByContact?SessionId='{session}'&ContactId='{contact}'", await served);
                var only = Assert.Single(cards);
                Assert.Equal(card, only.Id);
                Assert.Equal("2900000000017", only.Number);
                Assert.Equal(12.5m, only.Balance);
            }
        }

        [Fact]
        public async Task AnErrorAnswerReachesTheCallerWithItsCode()
        {
            var (listener, url) = Listen();
            using (listener)
            {
                var body = "{\"odata.error\":{\"code\":\"101061\",\"message\":{\"lang\":\"ru-RU\",\"value\":\"Карта не найдена\"}}}";
                var served = AnswerOnce(listener, 400, body);
                var repository = new ContactCustomerOdataRepository(new CustomOdataClient(new Context { ServiceReference = url }));

                // The 400 status is surfaced as an exception and is not turned into an empty
                // result.
                var error = Assert.Throws<WebRequestException>(() => repository.BindCard(new Contracts.Shared.Parameters.BindContactCardInputParameter { CardNumber = "1" }));

                Assert.StartsWith("POST /svc/Contact/BindCard", await served);
                Assert.Equal(HttpStatusCode.BadRequest, error.Code);
                // The raw body is kept unparsed, so callers can read the odata.error code from it.
                Assert.Equal(body, error.Response);
            }
        }
    }
}
