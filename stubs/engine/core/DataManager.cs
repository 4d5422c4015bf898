// Stands in for the engine's DataManager: reads the JSON text of an object (the level editor's form) into a Hashtable.
using System.Collections;
using Newtonsoft.Json.Linq;

public static class DataManager {
	// Objects become Hashtables, arrays ArrayLists, other values their plain value (string, long, double, bool, null).
	public static Hashtable stringToDictionnary(string str) {
		return toValue(JObject.Parse(str)) as Hashtable;
	}

	static object toValue(JToken token) {
		JObject obj = token as JObject;
		if (obj != null) {
			Hashtable table = new Hashtable();
			foreach (JProperty p in obj.Properties()) table[p.Name] = toValue(p.Value);
			return table;
		}
		JArray arr = token as JArray;
		if (arr != null) {
			ArrayList list = new ArrayList();
			foreach (JToken t in arr) list.Add(toValue(t));
			return list;
		}
		JValue v = token as JValue;
		return v != null ? v.Value : null;
	}
}
