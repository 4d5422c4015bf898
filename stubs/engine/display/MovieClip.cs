// Stands in for the engine's flash.display.MovieClip: a container with a timeline of frames and labels that plays, stops and jumps.
using System.Collections.Generic;
using flash.text;

namespace flash.display {
	public class MovieClip : DisplayObjectContainer {
		// The symbol this clip was made from.
		public string className = "";
		public bool buttonMode;
		public Graphics graphics = new Graphics();
		// True for clips made in place of missing art: their named children and frames are made when first asked for.
		public bool isPlaceholder;
		// True when the blank's named children ship as data: a numbered child (a map's node) not among them is not there.
		public bool hasLayout;
		// The view that plays this clip's frames, so the stage's tick leaves them alone.
		public Assets.Plugins.jalvelix.jalvelixEngine.animation.FlashAnimationView drivingView;

		int frame = 1;
		int frames = 1;
		bool playing = true;
		Dictionary<string, int> labels = new Dictionary<string, int>();

		public MovieClip() {
		}

		public int currentFrame {
			get { return frame; }
		}

		public int _currentFrame {
			get { return frame; }
		}

		public int totalFrames {
			get { return frames; }
		}

		public bool isPlaying {
			get { return playing; }
		}

		public DisplayObject firstChild {
			get { return getChildAt(0); }
		}

		// A blank clip has one frame; a frame or label asked for is made, at the end of the timeline.
		internal int ensureFrame(int f) {
			if (f < 1) f = 1;
			if (f > frames) frames = f;
			return f;
		}

		int frameOfLabel(string label) {
			int f;
			if (!labels.TryGetValue(label, out f)) {
				frames++;
				f = frames;
				labels[label] = f;
			}
			return f;
		}

		public override void gotoAndPlay(int f) {
			frame = ensureFrame(f);
			playing = true;
		}

		public void gotoAndPlay(string label) {
			gotoAndPlay(frameOfLabel(label));
		}

		public override void gotoAndStop(int f) {
			frame = ensureFrame(f);
			playing = false;
		}

		public void gotoAndStop(string label) {
			gotoAndStop(frameOfLabel(label));
		}

		public void play() {
			playing = true;
		}

		public void stop() {
			playing = false;
		}

		// On a blank clip the next frame is made when stepped to, so stepping towards a frame reaches it; a blank animation
		// (played by a view) has art past the frame stepped to, as past a frame its view is sent to.
		public void nextFrame() {
			if (isPlaceholder) ensureFrame(drivingView != null && frame + 1 < Assets.Plugins.jalvelix.jalvelixEngine.animation.FlashAnimationView.BLANK_FRAMES ? frame + 2 : frame + 1);
			if (frame < frames) frame++;
			playing = false;
		}

		public void prevFrame() {
			if (frame > 1) frame--;
			playing = false;
		}

		// One tick of the timeline while playing: the last frame wraps to the first.
		public void advanceFrame() {
			if (!playing) return;
			frame = frame >= frames ? 1 : frame + 1;
		}

		// The engine builds the current frame's children here; blank clips make theirs when asked.
		public void ConstructFrame() {
		}

		// Position after the fake depth of the given layer: the stand-in has no depth, so the point stays.
		public Point GetDepthPos(Point p, int depth) {
			return p;
		}

		public override DisplayObject getChildAt(int index) {
			if (isPlaceholder) {
				while (index >= 0 && children.Count <= index) addChild(makeBlank("child" + children.Count));
			}
			return base.getChildAt(index);
		}

		public override DisplayObject getChildByName(string childName) {
			DisplayObject o = base.getChildByName(childName);
			if (o == null && isPlaceholder && childName != null && !(hasLayout && childName.Length > 0 && char.IsDigit(childName[childName.Length - 1])) && numberOf(childName) <= MAX_BLANK_NUMBER) o = addChild(makeBlank(childName));
			return o;
		}

		// Scripts count numbered children (a map's nodes) until one is missing: a blank with no layout makes them
		// up to this number only.
		public const int MAX_BLANK_NUMBER = 9;

		static int numberOf(string childName) {
			int i = childName.Length;
			while (i > 0 && char.IsDigit(childName[i - 1])) i--;
			return i == childName.Length || childName.Length - i > 6 ? 0 : int.Parse(childName.Substring(i));
		}

		// The few children whose names do not tell what they are, as the scripts use them.
		static readonly System.Collections.Generic.Dictionary<string, string> blankKinds = new System.Collections.Generic.Dictionary<string, string> {
			{ "sortBySelected", "button" },
			{ "songName", "text" },
			{ "txtExit", "clip" },
			{ "WAITING_CONNECTING_TO_SERVER", "text" },
		};

		// What a missing child is made as, from its name: a button where it says btn, a text field where it says txt
		// (but not mc), where it is an automatic text (AUTO_) or the id of one of the game's texts (which it then
		// shows), else a blank clip.
		public static DisplayObject makeBlank(string childName) {
			string kind;
			string lower = childName.ToLowerInvariant();
			if (!blankKinds.TryGetValue(childName, out kind)) {
				if (lower.Contains("btn")) kind = "button";
				else if (lower.Contains("txt") && !lower.Contains("mc")) kind = "text";
				else if (childName.StartsWith("AUTO_")) kind = "text";
				else if (TextFactory.ALL.ContainsKey(childName)) kind = "text";
				else kind = "clip";
			}
			if (kind == "text") {
				TextField t = new TextField();
				t.name = childName;
				TextInstance ti;
				if (TextFactory.ALL.TryGetValue(childName, out ti)) t.text = ti.getText();
				return t;
			}
			MovieClip mc = kind == "button" ? new ButtonSelect() : new MovieClip();
			mc.name = childName;
			mc.className = childName;
			mc.isPlaceholder = true;
			return mc;
		}
	}
}
