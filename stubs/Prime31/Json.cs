// Stands in for the Prime31 JSON helpers: handed on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace Prime31
{
	public static class SimpleJson
	{
		public static T decodeObject<T>(object json)
		{
			return JsonConvert.DeserializeObject<T>(json.ToString(), new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
		}
	}

	public static class Json
	{
		public static string jsonEncode(object obj) { return JsonConvert.SerializeObject(obj); }
	}
}
