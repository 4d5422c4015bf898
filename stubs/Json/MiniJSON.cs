// Stand-in for MiniJSON's Json.Serialize/Deserialize.
// The parsing and writing are handed on to Newtonsoft.Json. Objects read back as Hashtable (as the save's decoders
// cast them), arrays as ArrayList, whole numbers as long, other numbers as double.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiniJSON {
	public static class Json {
		/// <summary>Null when the text is not JSON.</summary>
		public static object Deserialize(string json) {
			if (json == null) return null;
			try {
				// Dates stay the strings they were written as.
				using (JsonTextReader reader = new JsonTextReader(new StringReader(json))) {
					reader.DateParseHandling = DateParseHandling.None;
					JToken token = JToken.ReadFrom(reader);
					if (reader.Read()) return null;
					return ToPlain(token);
				}
			} catch (JsonReaderException) {
				return null;
			}
		}

		public static string Serialize(object obj) {
			return JsonConvert.SerializeObject(obj);
		}

		private static object ToPlain(JToken token) {
			switch (token.Type) {
				case JTokenType.Object:
					Hashtable table = new Hashtable();
					foreach (JProperty property in ((JObject)token).Properties()) table[property.Name] = ToPlain(property.Value);
					return table;
				case JTokenType.Array:
					ArrayList list = new ArrayList();
					foreach (JToken item in (JArray)token) list.Add(ToPlain(item));
					return list;
				case JTokenType.Integer:
					return token.Value<long>();
				case JTokenType.Float:
					return token.Value<double>();
				case JTokenType.Boolean:
					return token.Value<bool>();
				case JTokenType.Null:
				case JTokenType.Undefined:
					return null;
				default:
					return token.ToString();
			}
		}
	}
}
