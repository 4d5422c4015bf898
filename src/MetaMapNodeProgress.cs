/*
 * Holds the reached and activated flags of one node on one map and saves them to and loads them
 * from a Hashtable. encode writes into a single reused table, so every call returns the same
 * instance, updated. decode leaves both flags untouched when given null.
 */
using System.Collections;
public class MetaMapNodeProgress {
	public bool hasBeenReached;
	public bool hasBeenActivated;
	public string id = string.Empty;
	public ModelMap modelMap = ModelMapEnum.NULL;

	/// <summary>
	/// Reused by every encode call rather than created fresh.
	/// </summary>
	Hashtable saveData = new Hashtable();

	public MetaMapNodeProgress(ModelMap pModelMap, string pMetaMapNode) {
		id = pMetaMapNode;
		modelMap = pModelMap;
	}

	public void clear() {
		hasBeenActivated = false;
		hasBeenReached = false;
	}

	/// <summary>
	/// Writes hasBeenActivated under the key "newlyCompleted", which decode reads back.
	/// </summary>
	public Hashtable encode() {
		saveData["hasBeenReached"] = hasBeenReached;
		saveData["newlyCompleted"] = hasBeenActivated;
		return saveData;
	}

	public void decode(Hashtable loadData) {
		if (loadData == null) {
			return;
		}

		hasBeenReached = FlashUtils.myParseBool(loadData["hasBeenReached"]);
		hasBeenActivated = FlashUtils.myParseBool(loadData["newlyCompleted"]);
	}
}
