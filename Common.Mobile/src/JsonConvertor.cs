/*
 * Extension methods over Newtonsoft.Json that convert between JSON strings and objects using the
 * default serializer settings.
 */
using Newtonsoft.Json;

namespace Common.Mobile
{

    public static class JsonConvertor
    {
        /// <summary>
        /// Returns null on malformed JSON; only JsonException is caught, so any other exception
        /// still propagates to the caller.
        /// </summary>
        public static T TryToObject<T>(this string json) where T : class
        {
            try
            {
                return json.ToObject<T>();
            }
            catch (JsonException)
            {
                return null;
            }
        }
        public static T ToObject<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson<T>(this T entity)
        {
            return JsonConvert.SerializeObject(entity);
        }

        public static string ToJson(this object entity)
        {
            return JsonConvert.SerializeObject(entity);
        }
    }

}
