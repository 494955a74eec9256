/*
 * Starts the server from Program.Create on a free loopback port for each test instance and keeps
 * its ClubState, so tests can read values the server generates. All requests go through the OData
 * repositories over CustomOdataClient. Refusals come back as WebRequestException with status 400.
 * ErrorCode checks that status, parses the body as ErrorResult and returns its code for comparison
 * with Handlers constants. Dispose stops the server and then disposes it, so each test runs
 * against a server of its own.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Contracts.Customer;
using Contracts.Customer.Parameters;
using Contracts.Shared.Parameters;
using Contracts.Shared.Results;
using DataProviders.Odata.Mobile.Customer;
using DataProviders.Odata.Mobile.Shared;
using DataProviders.Odata.Mobile.Shared.Interfaces;
using LoyaltyServer;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json;
using Simple.OData.Client;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// The 004 repositories through CustomOdataClient against the server stand-in, started here on 127.0.0.1
    /// with its seed: member +79000000001 / secret12, unbound card 2600000000024 with code word "берёза".
    /// </summary>
    public class ServerTests : IDisposable
    {
        private const string Phone = "+79000000001", Password = "secret12";

        private class Context : IServiceContext
        {
            public string ServiceReference { get; set; }
        }

        private readonly WebApplication server;
        private readonly ClubState state;
        private readonly CustomOdataClient client;

        public ServerTests()
        {
            // Port 0 picks a free port, which is released so that the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var url = $"http://127.0.0.1:{port}";
            // "--urls" is the ASP.NET Core setting for the address the server listens on.
            server = Program.Create(new[] { "--urls", url });
            // A constructor cannot await, so startup is waited on synchronously.
            server.StartAsync().GetAwaiter().GetResult();
            state = Program.StateOf(server);
            // Repositories address the service path below the server root, ending with '/'.
            client = new CustomOdataClient(new Context { ServiceReference = url + "/CustomerOfficeService/" });
        }

        public void Dispose()
        {
            server.StopAsync().GetAwaiter().GetResult();
            server.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }

        private static string ErrorCode(Action call)
        {
            var error = Assert.Throws<WebRequestException>(call);
            Assert.Equal(HttpStatusCode.BadRequest, error.Code);
            // The body is the JSON error; its nested code names the refusal.
            return JsonConvert.DeserializeObject<ErrorResult>(error.Response).Error.Code;
        }

        /// <summary>
        /// The returned Identity carries the Id and SessionId that later calls pass on.
        /// </summary>
        private Contracts.Shared.Identity SignIn(string phone, string password)
        {
            return new IdentityCustomerOdataRepository(client)
                .AdvancedPhoneEmailLogin(new PhoneOrEmailLoginInputParameter { PhoneOrEmail = phone, Password = password }).Entity;
        }

        [Fact]
        public void SignInOpensASessionOfTheMemberAndAWrongPasswordIsRefused()
        {
            var identity = SignIn(Phone, Password);

            Assert.NotEqual(Guid.Empty, identity.SessionId);
            var contact = new ContactCustomerOdataRepository(client).GetOne(identity.SessionId, identity.Id);
            Assert.Equal(Phone, contact.MobilePhone);
            Assert.Equal(117.12m, contact.Balance);
            Assert.Equal(Handlers.WrongPassword, ErrorCode(() => SignIn(Phone, "wrong")));
        }

        [Fact]
        public void RegistrationNeedsTheSmsCodeAndThenTheNewMemberSignsIn()
        {
            var identities = new IdentityCustomerOdataRepository(client);
            // Registering the seeded member's phone again is refused with code 101027.
            Assert.Equal("101027", ErrorCode(() => identities.RequestAdvancedPhoneEmailRegistration(new AdvancedPhoneEmailRegistrationInputParameter { MobilePhone = Phone })));

            var token = identities.RequestAdvancedPhoneEmailRegistration(new AdvancedPhoneEmailRegistrationInputParameter { MobilePhone = "+79000000099" }).Entity;
            // Picks a code that differs from the one the server sent: if LastCode is "0000" the
            // wrong code is "1111", otherwise it is "0000".
            var check = new ConfirmMobilePhoneInputParameter { Token = token, SessionId = Guid.Empty, Code = state.LastCode == "0000" ? "1111" : "0000" };
            Assert.Equal(Handlers.WrongCode, ErrorCode(() => identities.CheckSmsForRegistration(check)));
            // LastCode is the code the server stored on the last request, so the test confirms the
            // registration without an SMS.
            check.Code = state.LastCode;
            // The token returned by the check, not the request token, is what registration takes.
            var confirmed = identities.CheckSmsForRegistration(check).Entity;
            var registered = identities.AdvancedPhoneEmailRegister(new PhoneEmailRegisterInputParameter
            {
                Token = confirmed, MobilePhone = "+79000000099", FirstName = "Иван", LastName = "Коваль", Password = "passw099", AgreeToTerms = true
            }).Entity;

            var identity = SignIn("+79000000099", "passw099");
            Assert.Equal(registered.Id, identity.Id);
            var card = Assert.Single(new CardCustomerOdataRepository(client).GetAllByContact(identity.SessionId, identity.Id));
            // The new member has exactly one card, with StatusCode 1.
            Assert.Equal(1, card.StatusCode);
        }

        [Fact]
        public void APurchaseListIsCreatedCannotTakeATakenNameAndIsDeleted()
        {
            var identity = SignIn(Phone, Password);
            var lists = new PurchaseListCustomerOdataRepository(client);
            // Add returns the new list's id in Value.
            var id = lists.Add(identity.SessionId, new PurchaseList { ContactId = identity.Id, Name = "К празднику", Type = 1 }).Value;
            var list = lists.GetOne(identity.SessionId, id);
            Assert.Equal("К празднику", list.Name);

            list.Name = "На выходные";
            Assert.Equal(Handlers.ListNameTaken, ErrorCode(() => lists.Update(identity.SessionId, list)));
            // Name comparison ignores case: "к празднику" clashes with "К празднику", the name
            // just created.
            Assert.Equal(Handlers.ListNameTaken, ErrorCode(() => lists.Add(identity.SessionId, new PurchaseList { ContactId = identity.Id, Name = "к празднику" })));

            lists.Remove(new IdentifierInputParameter { Id = id, SessionId = identity.SessionId });
            // After removal, only "На выходные" remains.
            Assert.Equal(new[] { "На выходные" }, lists.GetAllByContact(identity.SessionId, identity.Id).Select(l => l.Name));
        }

        [Fact]
        public void ACardIsBoundWithItsCodeWordAndThenBlocked()
        {
            var identity = SignIn(Phone, Password);
            var contacts = new ContactCustomerOdataRepository(client);
            var bind = new BindContactCardInputParameter { SessionId = identity.SessionId, Id = identity.Id, CardNumber = "2600000000024", CodeWord = "дуб" };
            // A wrong code word returns Guid.Empty, while an unknown card number is refused with
            // an error.
            Assert.Equal(Guid.Empty, contacts.BindCard(bind).Entity);
            Assert.Equal(Handlers.CardNotFound, ErrorCode(() => contacts.BindCard(new BindContactCardInputParameter { SessionId = identity.SessionId, Id = identity.Id, CardNumber = "1234" })));

            bind.CodeWord = "берёза";
            var cardId = contacts.BindCard(bind).Entity;
            var block = new BlockCardInputParameter { SessionId = identity.SessionId, Id = identity.Id, CardId = cardId };
            // BlockCard returns the blocked card's id. Afterwards the card shows StatusCode 3, and
            // a second block is refused.
            Assert.Equal(cardId, contacts.BlockCard(block).Entity);

            var card = new CardCustomerOdataRepository(client).GetAllByContact(identity.SessionId, identity.Id).Single(c => c.Id == cardId);
            Assert.Equal(3, card.StatusCode);
            Assert.Equal(Handlers.CardBlocked, ErrorCode(() => contacts.BlockCard(block)));
        }
    }
}
