// Stands in for the engine's FlashAnimation: the movie clip built from an animation symbol (blank here, as the art is missing).
using flash.display;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class FlashAnimation : MovieClip {
		public ModelFlashAnimation modelAnim;

		public FlashAnimation(ModelFlashAnimation pModelAnim) {
			modelAnim = pModelAnim;
			name = pModelAnim.id;
			className = pModelAnim.id;
			isPlaceholder = true;
			// An animation has a first and a last frame (a marker opened is one on its last frame, closed on its first),
			// unless its data says it has one.
			ensureFrame(loadLayout());
		}

		// Where the game finds its way by the art (a map's nodes, a screen whose one frame is its last), the symbol's
		// named children and their places, or its frames, ship as data/art/SYMBOL.json:
		// {"children": {"name": [x, y], ...}, "frames": n}. Those are all of its numbered children. A child whose
		// script plays it to its last frame gives its frames too: "name": [x, y, frames]. A child whose own children
		// are looked up (a group of nodes) is a layout itself: "name": {"at": [x, y], "children": {...}}. A child whose
		// size is read (a water surface, a collision box) gives it: "name": {"at": [x, y], "size": [w, h]}; one found by
		// its class under a name of its own (a collision box named as a checkpoint) gives it: "class": "SYMBOL".
		int loadLayout() {
			System.Collections.Hashtable json = layoutOf(modelAnim.id);
			if (json == null) return 2;
			if (json["children"] != null) placeChildren(this, (System.Collections.Hashtable)json["children"]);
			return json["frames"] != null ? System.Convert.ToInt32(json["frames"]) : 2;
		}

		static void placeChildren(MovieClip clip, System.Collections.Hashtable children) {
			foreach (System.Collections.DictionaryEntry e in children) {
				System.Collections.Hashtable group = e.Value as System.Collections.Hashtable;
				System.Collections.IList pos = group != null ? (System.Collections.IList)group["at"] : (System.Collections.IList)e.Value;
				DisplayObject child = clip.addChild(makeBlank((string)e.Key));
				if (pos != null) {
					child.x = System.Convert.ToSingle(pos[0]);
					child.y = System.Convert.ToSingle(pos[1]);
					if (pos.Count > 2) ((MovieClip)child).ensureFrame(System.Convert.ToInt32(pos[2]));
				}
				if (group == null) continue;
				System.Collections.IList size = (System.Collections.IList)group["size"];
				if (size != null) {
					child.width = System.Convert.ToSingle(size[0]);
					child.height = System.Convert.ToSingle(size[1]);
				}
				if (group["class"] != null) ((MovieClip)child).className = (string)group["class"];
				if (group["children"] != null) placeChildren((MovieClip)child, (System.Collections.Hashtable)group["children"]);
			}
			clip.hasLayout = true;
		}

		// Each symbol's data file is read once (null when it has none): animations are made every time a spawn appears.
		static readonly System.Collections.Generic.Dictionary<string, System.Collections.Hashtable> layouts = new System.Collections.Generic.Dictionary<string, System.Collections.Hashtable>();

		static System.Collections.Hashtable layoutOf(string id) {
			System.Collections.Hashtable json;
			if (layouts.TryGetValue(id, out json)) return json;
			string file = System.IO.Path.Combine(Assets.Plugins.Eldemex.AssetManager.dataFolder, "art", id + ".json");
			if (System.IO.File.Exists(file)) json = (System.Collections.Hashtable)MiniJSON.Json.Deserialize(System.IO.File.ReadAllText(file));
			layouts[id] = json;
			return json;
		}
	}
}
