/*
 * Each update moves the main camera to the clip's global origin and zooms by the inverse of the
 * clip's x scale, so a clip scaled 2 gives zoom 0.5.
 */
using UnityEngine;

public class LogicCamFollowMovieClip : ActorComponent {

	public MovieClip visual;
	Point p = new Point ();

	public LogicCamFollowMovieClip (MovieClip pVisual) {
		visual = pVisual;
	}

	public override void update () {
		base.update ();
		p.x = 0;
		p.y = 0;
		p = localToGlobal (p);
		CameraFlash.mainCamera.px = p.x;
		CameraFlash.mainCamera.py = p.y;
		CameraFlash.mainCamera.zoom (1/visual.scaleX);
	}

	/// <summary>
	/// Adds each ancestor's x and y, stopping at the first parent without a metaDisplayObject;
	/// scale and rotation of ancestors are ignored.
	/// </summary>
	private Point localToGlobal (Point p) {
		if (visual == null) return p;
		DisplayObject displayO = visual;
		int numLoop = 0;
		while (displayO != null) {
			p.x += displayO.x;
			p.y += displayO.y;
			displayO = displayO.parent;
			if (displayO != null && displayO.metaDisplayObject == null)
				displayO = null;
			numLoop++;
		}
		return p;
	}
}
