/*
 * Newtonsoft.Json wrappers that catch every exception: a failed deserialization returns a fresh
 * new T(), and a failed serialization returns an empty string.
 */
using System;

namespace CallaLio.Client.Commons.Utils.Serializer
{
    public static class JsonSerializerHelper
    {

        public static T DeserializeFromJson<T>(this string json) where T : new()
        {
            try
            {
                // A JSON literal null deserializes to default(T) without throwing, so the result
                // can still be null.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception)
            {
                return new T();
            }
            
        }

        public static string SerializerToJson<T>(this T t)
        {
            try
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(t);
            }
            catch (Exception)
            {
                return string.Empty;
            }
            
        }
    }
}
