// Stands in for the engine's TextInstance: one text of the game, by id, with its words (only English is here).
public class TextInstance {
	public string id;
	public string english;

	public TextInstance(string pId, string pEnglish) {
		id = pId;
		english = pEnglish;
	}

	public string getText() {
		return english;
	}
}
