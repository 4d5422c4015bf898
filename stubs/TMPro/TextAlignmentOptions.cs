// Stand-in for TMPro.TextAlignmentOptions (TextMeshPro is not here): how a text is aligned in its box.
namespace TMPro {
	public enum TextAlignmentOptions {
		Top,
		Justified
	}
}
