// Stands in for the SimpleJSON parser: a thin wrapper over Newtonsoft.Json's JToken.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string text)
		{
			return new JSONNode(JToken.ReadFrom(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None }));
		}
	}

	// a missing key or index gives a node that reads as null / 0
	public class JSONNode
	{
		readonly JToken token;
		public JSONNode(JToken token) { this.token = token; }

		public JSONNode this[string key] { get { return new JSONNode((token as JObject)?[key]); } }
		public JSONNode this[int i] { get { return new JSONNode(token is JArray a && i >= 0 && i < a.Count ? a[i] : null); } }
		public int Count { get { return token is JContainer c ? c.Count : 0; } }
		public int AsInt { get { return int.TryParse((string)this, out int v) ? v : 0; } }

		public static explicit operator string(JSONNode node)
		{
			var t = node?.token;
			if (t == null || t.Type == JTokenType.Null) return null;
			return t.Type == JTokenType.String ? (string)t : t.ToString(Formatting.None);
		}

		public override string ToString() { return token?.ToString(Formatting.None) ?? ""; }
	}
}
