// Stands in for the engine's flash.text.TextField: a display object that holds a text and its font settings (nothing is drawn).
using flash.display;

namespace flash.text {
	public class TextField : DisplayObject {
		public string text = "";
		public float size = 12f;
		public float characterSpacing;
		public float lineSpacing;
		public bool PATCH_forceSingleLine = true;
		public bool PATCH_forceAligmnent;
		public TMPro.TextAlignmentOptions PATCH_forceAligmnentOptions;
		public FontPick fontPick = FontPick.DEFAULT;
		// The text mesh the engine draws with: none here, as fonts are not loaded.
		public TMPro.TextMeshPro tmp;

		public void setFontPicking(FontPick pick) {
			fontPick = pick;
		}

		// Picks the font again for the current text: there are no fonts to pick from here.
		public void refreshFont() {
		}
	}
}
