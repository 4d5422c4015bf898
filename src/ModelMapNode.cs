/// <summary>
/// ModelMapNode is an id-only model. ModelMapNodeEnum keeps a static registry of node kinds, built
/// by create during static initialisation, and its lookups by id or index return the NULL sentinel
/// when nothing matches.
/// </summary>
public class ModelMapNode : ModelBase {
	public ModelMapNode(string pId) : base(pId) {
	}
}
public class ModelMapNodeEnum {
	/// <summary>
	/// Must stay declared above the fields that call create, because static fields initialise in
	/// textual order and create pushes into ALL.
	/// </summary>
	public static VectorFlash<ModelMapNode> ALL = new VectorFlash<ModelMapNode>();
	public static ModelMapNode NULL = new ModelMapNode(string.Empty);
	
	public static ModelMapNode NORMAL_SONG = create("normal");
	public static ModelMapNode HELICO_SPOT = create("helico");
	public static ModelMapNode BOAT_SPOT = create("boat");
	public static ModelMapNode INTERACTIVE = create("interactive");
	public static ModelMapNode EMPTY = create("empty");
	
	public ModelMapNodeEnum() {}
	
	public static ModelMapNode create(string id) {
		ModelMapNode e = new ModelMapNode(id);
		// A duplicate is only logged and still pushed; getFromId then returns the earlier entry.
		if (!getFromId(id).isNull) {
			UnityEngine.Debug.LogError("Duplicate ID!");
		}

		ALL.push(e);
		return e;
	}


	public static ModelMapNode getFromId(string id) {
		for (int i = 0; i < ALL.length; i++) {
			ModelMapNode e = ALL[i];
			if (id == e.id) {
				return e;
			}
		}
		return NULL;
	}

	/// <summary>
	/// Both ends are bounded: with five entries, -1 and 5 each return NULL.
	/// </summary>
	public static ModelMapNode getFromIndex(int index) {
		if (index >= ALL.Length) {
			return NULL;
		}

		if (index < 0) {
			return NULL;
		}

		return ALL[index];
	}

	public static int getNum() {
		return ALL.length;
	}


}
