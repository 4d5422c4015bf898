/*
 * Holds a camera spot read from a clip: its position, a zoom of 1 over the clip's x scale, and a
 * bounds rectangle the size of the game screen divided by zoom, centred on the spot and computed
 * once in createFromMc.
 */
using Assets.Plugins.jalvelixEngine.utils;

public class MetaCamSpot {
	
	public float x, y;
	public MovieClip visual;
	public float zoom = 1;
	public Rectangle bounds = new Rectangle();

	public MetaCamSpot() {
		
	}

	public float distFromActorSquared(Actor a) {
		// Offsets are cut to int before squaring, so an offset of 3.7 counts as 3.
		int dx = (int)(a.px - this.x);
		int dy = (int)(a.py - this.y);
		return dx * dx + dy * dy;
	}

	public bool isActorInsideOfSpot(Actor a) {
		return bounds.contains(a.px, a.py);
	}

	private void refreshBounds() {
		bounds.width = ResolutionManager.getGameWidth() / zoom;
		bounds.height = ResolutionManager.getGameHeight() / zoom;
		bounds.x = x - bounds.width * 0.5f;
		bounds.y = y - bounds.height * 0.5f;
	}

	public static MetaCamSpot createFromMc(MovieClip mc) {
		MetaCamSpot newCamSpot = new MetaCamSpot();
		newCamSpot.x = mc.x;
		newCamSpot.y = mc.y;
		newCamSpot.visual = mc;
		newCamSpot.zoom = 1 / mc.scaleX;
		newCamSpot.refreshBounds();
		return newCamSpot;
	}
}
