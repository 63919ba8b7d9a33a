// Stand-in for MiniJSON: Serialize/Deserialize through Newtonsoft.Json, giving MiniJSON's plain types (Dictionary<string, object>, List<object>, long, double, bool, string).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON {
    public static class Json {
        // Null for text that is not JSON.
        public static object Deserialize(string json) {
            if (json == null) return null;
            try {
                var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                return Plain(JToken.ReadFrom(reader));
            } catch (JsonException) {
                return null;
            }
        }

        static object Plain(JToken token) {
            switch (token) {
                case JObject o: return o.Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
                case JArray a: return a.Select(Plain).ToList();
                default: return ((JValue)token).Value;
            }
        }

        public static string Serialize(object obj) {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
