using System;
using System.Linq;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using Jalnerel.Mobile.Services.Cache;
using Jalnerel.Mobile.SharedServices.Cache;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// CacheService.GetData over the Akavache replacement, joined as App joins it: SimpleIoc behind
    /// ServiceLocator, where the error handling finds App.CacheService.
    /// </summary>
    public class CacheServiceTests
    {
        private static readonly ICacheService Cache = Join();

        private static ICacheService Join()
        {
            var cache = new CacheService(Enumerable.Empty<Contracts.Shared.ErrorMessage>());
            if (!SimpleIoc.Default.IsRegistered<ICacheService>())
                SimpleIoc.Default.Register<ICacheService>(() => cache);
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);
            return ServiceLocator.Current.GetInstance<ICacheService>();
        }

        private static string NewKey() => "test-" + Guid.NewGuid();

        [Fact]
        public void GetDataAnswersFromTheCacheUntilAskedForFreshData()
        {
            var key = NewKey();
            var fetches = 0;
            Func<string> fetch = () => "answer " + ++fetches;

            // Nothing cached: the fetch runs even without refresh, and its answer is kept.
            Assert.Equal("answer 1", Cache.GetData(key, fetch, refresh: false));
            // Cached: without refresh the cached answer comes back and nothing is fetched.
            Assert.Equal("answer 1", Cache.GetData(key, fetch, refresh: false));
            Assert.Equal(1, fetches);
            // With refresh the fresh answer comes back and replaces the cached one.
            Assert.Equal("answer 2", Cache.GetData(key, fetch, refresh: true));
            Assert.Equal("answer 2", Cache.GetData(key, fetch, refresh: false));
            Assert.Equal("answer 2", Cache.Get<string>(key));
        }

        [Fact]
        public void GetDataFallsBackToTheCacheWhenTheFetchFails()
        {
            var key = NewKey();
            Cache.Put(key, "cached");
            Func<string> failing = () => throw new InvalidOperationException("offline");

            Assert.Equal("cached", Cache.GetData(key, failing, refresh: true, showError: false));
            // Nothing cached and the fetch fails: the default value.
            Assert.Equal("none", Cache.GetData(NewKey(), failing, refresh: true, defaultValue: "none", showError: false));
        }
    }
}
