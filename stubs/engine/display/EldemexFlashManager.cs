// Stands in for the engine's EldemexFlashManager: owns the stage (the root of the display list) and plays the timelines on it once a frame.
using flash.display;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

namespace Assets.Plugins.Eldemex {
	public class EldemexFlashManager {
		public static EldemexFlashManager instance;

		public EldemexStage eldemexStage;
		public MetaFlaGroup metaFlaGroup = new MetaFlaGroup();
		public UnityEngine.GameObject gameObject;

		public EldemexFlashManager() {
			instance = this;
			eldemexStage = new EldemexStage();
		}

		public static EldemexFlashManager getInstance() {
			return instance;
		}

		public void init(UnityEngine.GameObject pGameObject) {
			gameObject = pGameObject;
		}

		// One frame of the stage: each movie clip on it that plays on its own (not driven by a view, not skipped) goes one frame on, and the screen fade goes one frame on.
		public void update() {
			eldemexStage.tick();
			FadeGUI.getInstance().updateFrame();
		}
	}

	public class EldemexStage {
		public Stage stage = new Stage();
		public DisplayRenderer displayRenderer = new DisplayRenderer();

		public EldemexStage() {
			stage.name = "stage";
		}

		public void tick() {
			tickChildren(stage);
		}

		static void tickChildren(DisplayObjectContainer c) {
			if (c.skipEnterFrame) return;
			DisplayObject[] list = c.children.ToArray();
			for (int i = 0; i < list.Length; i++) {
				MovieClip mc = list[i] as MovieClip;
				if (mc != null && mc.drivingView == null && mc.updateInternal) mc.advanceFrame();
				if (mc != null && mc.drivingView != null && mc.drivingView.controlChildrenTimeLineRecursively) continue;
				DisplayObjectContainer child = list[i] as DisplayObjectContainer;
				if (child != null) tickChildren(child);
			}
		}

		// The engine drops the meshes it built for shapes no longer shown; this stand-in builds none.
		public void ClearCache() {
		}
	}

	// The renderer's hooks: shapes it draws can report themselves as collision circles and rectangles.
	public class DisplayRenderer {
		public System.Action<float, float, float> CircleCol;
		public System.Action<float, float, float, float> RectCol;
	}
}
