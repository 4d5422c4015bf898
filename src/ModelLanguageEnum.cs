// Registry of the languages the options cycle through.
public class ModelLanguageEnum
{
	public static VectorFlash<ModelLanguage> ALL = new VectorFlash<ModelLanguage>();
	public static ModelLanguage NULL = new ModelLanguage(string.Empty, false);

	public static ModelLanguage ENGLISH = create("english", false);
	public static ModelLanguage HODOR = create("hodor", true);

	public static ModelLanguage create(string id, bool hodor) {
		ModelLanguage instance = new ModelLanguage(id, hodor);
		ALL.push(instance);
		return instance;
	}

	public static ModelLanguage getFromIndex(int i) {
		if (i < 0 || i >= ALL.length)
			return NULL;
		return ALL[i];
	}

	public static ModelLanguage getFromId(string id) {
		for (int i = 0; i < ALL.length; i++) {
			if (ALL[i].id == id)
				return ALL[i];
		}
		return NULL;
	}

	/// <summary>
	/// Steps mod places from the given language, wrapping at both ends of the list.
	/// </summary>
	public static ModelLanguage getNext(ModelLanguage current, int mod) {
		int i = ALL.IndexOf(current);
		if (i < 0)
			i = 0;
		int n = ALL.length;
		return ALL[(((i + mod) % n) + n) % n];
	}
}
