// Stands in for the engine's TextInstance: one text of the game, by id, with its words in the current language
// (only the English table is here; the hodor test language reads its own name in place of every text).
public class TextInstance {
	public string id;
	public string english;

	public TextInstance(string pId, string pEnglish) {
		id = pId;
		english = pEnglish;
	}

	public string getText() {
		if (TextFactory.CRNT_LANG.isHodor() && english.Length > 0) return TextFactory.CRNT_LANG.id;
		return english;
	}
}
