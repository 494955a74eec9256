// Stands in for Akavache's object cache: values kept in memory as JSON text per key.
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    public class InMemoryBlobCache
    {
        private class Entry
        {
            public string Json;
            public DateTimeOffset CreatedAt;
        }

        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();
        private readonly object _lock = new object();

        /// <summary>Emits a copy of the stored value, or fails with KeyNotFoundException.</summary>
        public IObservable<T> GetObject<T>(string key)
        {
            return Observable.Defer(() =>
            {
                var entry = Find(key);
                if (entry == null)
                    return Observable.Throw<T>(new KeyNotFoundException("The key " + key + " is not in the cache."));
                return Observable.Return(JsonConvert.DeserializeObject<T>(entry.Json));
            });
        }

        public IObservable<Unit> InsertObject<T>(string key, T value)
        {
            return Run(() => Store(key, value));
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Run(() =>
            {
                lock (_lock)
                    _entries.Remove(key);
            });
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Run(() =>
            {
                lock (_lock)
                    _entries.Clear();
            });
        }

        /// <summary>
        /// Emits the cached value if there is one. Then, when there is no entry or
        /// fetchPredicate(time the entry was stored) is true, runs fetchFunc, stores the result
        /// and emits it. A fetch error ends the sequence with OnError.
        /// </summary>
        public IObservable<T> GetAndFetchLatest<T>(string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate)
        {
            return Observable.Create<T>(async observer =>
            {
                var entry = Find(key);
                if (entry != null)
                    observer.OnNext(JsonConvert.DeserializeObject<T>(entry.Json));

                if (entry == null || fetchPredicate == null || fetchPredicate(entry.CreatedAt))
                {
                    var fresh = await fetchFunc().ConfigureAwait(false);
                    Store(key, fresh);
                    observer.OnNext(fresh);
                }
                observer.OnCompleted();
            });
        }

        private Entry Find(string key)
        {
            lock (_lock)
                return _entries.TryGetValue(key, out var entry) ? entry : null;
        }

        private void Store<T>(string key, T value)
        {
            var entry = new Entry { Json = JsonConvert.SerializeObject(value), CreatedAt = DateTimeOffset.Now };
            lock (_lock)
                _entries[key] = entry;
        }

        // The work is done at once, as Akavache does; the observable only reports the outcome.
        private static IObservable<Unit> Run(Action action)
        {
            try
            {
                action();
                return Observable.Return(Unit.Default);
            }
            catch (Exception e)
            {
                return Observable.Throw<Unit>(e);
            }
        }
    }
}
