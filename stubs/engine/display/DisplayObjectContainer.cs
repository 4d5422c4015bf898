// Stands in for the engine's flash.display.DisplayObjectContainer: a display object that holds ordered children (first is drawn at the back).
using System.Collections.Generic;

namespace flash.display {
	public class DisplayObjectContainer : DisplayObject {
		public List<DisplayObject> children = new List<DisplayObject>();
		public bool mouseChildren = true;
		public bool mouseEnabled = true;
		// True: the stage's frame tick plays nothing in this subtree.
		public bool skipEnterFrame;

		public int numChildren {
			get { return children.Count; }
		}

		public DisplayObject addChild(DisplayObject child) {
			return addChildAt(child, children.Count);
		}

		public DisplayObject addChildAt(DisplayObject child, int index) {
			if (child == null) return null;
			if (child.parent != null) child.parent.removeChild(child);
			if (index < 0) index = 0;
			if (index > children.Count) index = children.Count;
			children.Insert(index, child);
			child.parent = this;
			return child;
		}

		public DisplayObject removeChild(DisplayObject child) {
			if (child == null) return null;
			if (children.Remove(child)) child.parent = null;
			return child;
		}

		public int getChildIndex(DisplayObject child) {
			return children.IndexOf(child);
		}

		public void SetSkipEnterFrameRecur(bool skip) {
			skipEnterFrame = skip;
		}

		// After a language change: the texts below show the game's text they are named for again (in the
		// new language) and pick their fonts again.
		public void ReportLanguageChanged() {
			for (int i = 0; i < children.Count; i++) {
				flash.text.TextField t = children[i] as flash.text.TextField;
				if (t != null) {
					TextInstance ti;
					if (t.name != null && TextFactory.ALL.TryGetValue(t.name, out ti)) t.text = ti.getText();
					t.refreshFont();
				}
				DisplayObjectContainer child = children[i] as DisplayObjectContainer;
				if (child != null) child.ReportLanguageChanged();
			}
		}

		public virtual DisplayObject getChildAt(int index) {
			if (index < 0 || index >= children.Count) return null;
			return children[index];
		}

		public virtual DisplayObject getChildByName(string childName) {
			for (int i = 0; i < children.Count; i++) {
				if (children[i].name == childName) return children[i];
			}
			return null;
		}
	}
}
