// The renderer stand-in's output: prints what is visible on the stage, a line per display object, indented by depth.
using System.IO;
using flash.display;
using flash.text;
using Assets.Plugins.Eldemex;

public static class ScreenPrint {
	// name, class (and symbol), current frame / total frames (clips), position, alpha, scale and rotation when not plain, text (text fields), SELECTED (the selected button); hidden objects and empty layers are left out.
	public static void PrintScreen(TextWriter w) {
		EldemexFlashManager m = EldemexFlashManager.instance;
		if (m == null) {
			w.WriteLine("(no stage)");
			return;
		}
		print(w, m.eldemexStage.stage, 0);
		FadeOverlay fade = FadeGUI.getInstance().gui;
		if (fade.color.a > 0f) w.WriteLine("[fade] color " + f(fade.color.r) + "," + f(fade.color.g) + "," + f(fade.color.b) + " alpha " + f(fade.color.a));
	}

	static void print(TextWriter w, DisplayObject o, int depth) {
		if (!o.visible) return;
		// Empty layers show nothing.
		DisplayObjectContainer layer = o as DisplayObjectContainer;
		if (layer != null && !(o is MovieClip) && layer.children.Count == 0 && depth > 0) return;
		string line = new string(' ', depth * 2) + (o.name == "" ? "(unnamed)" : o.name) + " [" + kind(o) + "]";
		MovieClip mc = o as MovieClip;
		if (mc != null) line += " frame " + mc.currentFrame + "/" + mc.totalFrames;
		line += " at " + f(o.x) + "," + f(o.y);
		if (o.alpha != 1f) line += " alpha " + f(o.alpha);
		if (o.scaleX != 1f || o.scaleY != 1f) line += " scale " + f(o.scaleX) + "," + f(o.scaleY);
		if (o.rotation != 0f) line += " rot " + f(o.rotation);
		TextField t = o as TextField;
		if (t != null) line += " text \"" + (t.text ?? "").Replace("\n", "\\n") + "\"";
		ButtonSelect b = o as ButtonSelect;
		if (b != null && b.isSelected) line += " SELECTED";
		w.WriteLine(line);
		DisplayObjectContainer c = o as DisplayObjectContainer;
		if (c == null) return;
		for (int i = 0; i < c.children.Count; i++) print(w, c.children[i], depth + 1);
	}

	// The symbol for clips made from one, else the class.
	static string kind(DisplayObject o) {
		MovieClip mc = o as MovieClip;
		string cls = o.GetType().Name;
		if (mc != null && mc.className != "" && mc.className != o.name) return cls + " " + mc.className;
		return cls;
	}

	static string f(float v) {
		return v.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
	}
}
