// Stand-in for the maker's shared library CommonService (Utils.Common.JsonHelper), which can't be had
// here. It hands the work to Newtonsoft.Json.
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CommonService.Utils.Common
{
    public class JsonHelper
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>The object's JSON without the named fields, and without nulls when ignoreNull.</summary>
        public static string ToJson(object obj, bool ignoreNull, string[] removeFields)
        {
            JsonSerializer serializer = new JsonSerializer();
            if (ignoreNull)
            {
                serializer.NullValueHandling = NullValueHandling.Ignore;
            }
            JToken token = JToken.FromObject(obj, serializer);
            if (token is JObject jobj && removeFields != null)
            {
                foreach (string field in removeFields)
                {
                    jobj.Remove(field);
                }
            }
            return token.ToString(Formatting.None);
        }

        /// <summary>Throws when the text holds no T.</summary>
        public static T FromJson<T>(string json)
        {
            T result = JsonConvert.DeserializeObject<T>(json);
            if (result == null)
            {
                throw new JsonSerializationException("no " + typeof(T).Name + " in the text");
            }
            return result;
        }

        /// <summary>With returnNullOnError, bad input gives null (default of T) instead of a throw.</summary>
        public static T FromJson<T>(string json, bool returnNullOnError)
        {
            try
            {
                return FromJson<T>(json);
            }
            catch (Exception) when (returnNullOnError)
            {
                return default(T);
            }
        }
    }
}
