// Stands in for the engine's ModelBase: the base of every Model* entry, known by its id.

public class ModelBase {
	public string id;

	public ModelBase(string pId) {
		id = pId;
	}

	// The NULL entry of each registry has an empty id.
	public bool isNull {
		get { return string.IsNullOrEmpty(id); }
	}

	public bool isEquals(ModelBase other) {
		if (other == null) return false;
		return other == this || other.id == id;
	}

	public virtual string toString() {
		return id;
	}
}
