using System;

namespace Jalnerel.Mobile.SharedServices.Cache
{
    /// <summary>
    /// Central cache and call wrapper. The generic helpers are restricted to reference types so
    /// that defaultValue can be null.
    /// </summary>
    public interface ICacheService
    {
        void ClearAll();        
        void Clear(string key);
        T Get<T>(string key);
        void Put<T>(string key, T value);
        void Put<T>(string key, ref T value, T newvalue);
        /// <summary>
        /// Looks the value up by cacheKey, using action to produce it. refresh is a flag, and
        /// defaultValue is supplied by the caller.
        /// </summary>
        T GetData<T>(string cacheKey, Func<T> action, bool refresh = false, T defaultValue = null, bool showError = true) where T : class;
        /// <summary>
        /// The forms the services call with the fallback value third: forceToNetwork is refresh and
        /// metroParking is showError of the overload above; both default to true.
        /// </summary>
        T GetData<T>(string cacheKey, Func<T> action, T defaultValue) where T : class
            => GetData(cacheKey, action, true, defaultValue, true);
        T GetData<T>(string cacheKey, Func<T> action, T defaultValue, bool forceToNetwork = true, bool metroParking = true) where T : class
            => GetData(cacheKey, action, forceToNetwork, defaultValue, metroParking);
        T PostData<T>(Func<T> action, bool showError = true) where T : class;
        /// <summary>
        /// The same as the other PostData overload, but it also hands back an error code.
        /// </summary>
        T PostData<T>(Func<T> action, out string errorCode, bool showError = true) where T : class;
        void PostData(Action action, bool showError = true);

        string GetLastError();
        /// <summary>
        /// Takes an exception and returns a string. showError controls display.
        /// </summary>
        string CacheException(Exception ex, bool showError = true);
    }
}
