// Stand-in for TMPro.TextMeshPro (TextMeshPro is not here): a text component that keeps the text set on
// it; nothing is drawn. Its layout uses a plain monospaced font: every character is CHAR_WIDTH wide.
using UnityEngine;

namespace TMPro {
	public class TextMeshPro : Behaviour {
		public const float CHAR_WIDTH = 10f;
		public string text;

		public void SetText(string sourceText) {
			text = sourceText;
		}

		/// <summary>The width the text needs on one line each: its longest line, in characters, times CHAR_WIDTH.</summary>
		public float preferredWidth {
			get {
				if (string.IsNullOrEmpty(text)) return 0f;
				int longest = 0;
				foreach (string line in text.Split('\n')) if (line.Length > longest) longest = line.Length;
				return longest * CHAR_WIDTH;
			}
		}
	}
}
