using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using Jalnerel.Mobile;
using Jalnerel.Mobile.SharedServices.Account;
using Microsoft.AspNetCore.Builder;
using LoyaltyServer;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// AccountService as App joins it: App's own registrations in SimpleIoc, CustomOdataClient and
    /// CustomerServiceContext pointed by ODATA_URL at the server stand-in started here.
    /// </summary>
    [Collection("App")]
    public class AccountServiceTests : IDisposable
    {
        private readonly WebApplication server;

        public AccountServiceTests()
        {
            // Port 0 lets the OS choose a free port; the listener is stopped at once so the server
            // can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = Program.Create(new[] { "--urls", $"http://127.0.0.1:{port}" });
            server.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("ODATA_URL", $"http://127.0.0.1:{port}/CustomerOfficeService/");

            // Reset drops registrations left by an earlier test; the locator provider makes
            // ServiceLocator.Current read this container.
            SimpleIoc.Default.Reset();
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            // App's constructor builds the pages; its container set-up is called as the constructor calls it.
            var app = RuntimeHelpers.GetUninitializedObject(typeof(App));
            // GetMethod searches only non-public instance methods, so a renamed method gives null
            // and Invoke throws.
            foreach (var init in new[] { "InitOdataContainers", "InitOdatatRepositoryContainers", "InitServicesContainers" })
                typeof(App).GetMethod(init, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app, null);
        }

        public void Dispose()
        {
            // Clearing the variable and container keeps the next test from reaching this stopped
            // server.
            Environment.SetEnvironmentVariable("ODATA_URL", null);
            SimpleIoc.Default.Reset();
            server.StopAsync().GetAwaiter().GetResult();
        }

        [Fact]
        public void SignInReadsTheMembersCardAndBalanceAndAWrongPasswordFails()
        {
            var accounts = ServiceLocator.Current.GetInstance<IAccountService>();

            Assert.Null(accounts.SignIn("+79000000001", "wrong"));

            var signedIn = accounts.SignIn("+79000000001", "secret12");
            Assert.NotNull(signedIn);
            accounts.Setup(signedIn.SessionId, signedIn.ContactId);
            Assert.Equal("2600000000017", accounts.ActiveCard.Number);
            Assert.Equal(117.12m, accounts.ActiveCard.Balance);
        }
    }
}
