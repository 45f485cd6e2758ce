// Stand-in for the small JSON helper (PGMiniJSON), handing on to Newtonsoft.Json. A JSON object
// comes back as Dictionary<string, object>, an array as List<object>, the rest as plain values.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PGMiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj) { return JsonConvert.SerializeObject(obj); }

		public static object Deserialize(string json) { return Plain(JToken.Parse(json)); }

		static object Plain(JToken token)
		{
			if (token is JObject o) return o.Properties().ToDictionary(p => p.Name, p => Plain(p.Value));
			if (token is JArray a) return a.Select(Plain).ToList();
			return ((JValue)token).Value;
		}
	}
}
