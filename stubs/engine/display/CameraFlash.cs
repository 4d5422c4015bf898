// Stands in for the engine's CameraFlash: the actor whose position (the centre of the screen in the world) and zoom place the game's visual containers.
// It rests at the world's origin (0,0), where a level's checkpoints and rewinds put it back.
using flash.display;
using Assets.Plugins.jalvelixEngine.utils;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class CameraFlash : Actor {
		public static CameraFlash mainCamera;

		public CameraFlashContainers gameVisualContainer;
		// Follows the camera; effects shake it, and the containers are placed from it.
		public Actor actorForTransform;
		public Point startingPos = new Point();
		// The part of the world on screen, from the position and zoom; kept by update and updateBounds.
		public Rectangle boundsFOV = new Rectangle();
		public Point boundsMax = new Point();
		public float zoomScale = 1f;

		DisplayObjectContainer parentVisual;
		float lastPx;
		float lastPy;

		public CameraFlash(DisplayObjectContainer pParentVisual) {
			name = "camera";
			parentVisual = pParentVisual;
			mainCamera = this;
			gameVisualContainer = new CameraFlashContainers();
			parentVisual.addChildAt(gameVisualContainer.container, 0);
			actorForTransform = new Actor();
			actorForTransform.name = "cameraTransform";
			// Its render component shows the world container, which the camera places itself (so it is not updated as a component).
			RenderComponent r = new RenderComponent(parentVisual);
			r.animView.anim = gameVisualContainer.container;
			r.actor = actorForTransform;
			actorForTransform.renderComponent = r;
		}

		public override void start() {
			base.start();
			startingPos = new Point(px, py);
			actorForTransform.px = px;
			actorForTransform.py = py;
			lastPx = px;
			lastPy = py;
			updateBounds();
			placeContainers();
		}

		// The camera's components move it, the transform actor follows (keeping its shake) and the containers are placed.
		public override void update() {
			base.update();
			if (destroyed) return;
			actorForTransform.px += px - lastPx;
			actorForTransform.py += py - lastPy;
			lastPx = px;
			lastPy = py;
			actorForTransform.update();
			updateBounds();
			placeContainers();
		}

		void placeContainers() {
			DisplayObjectContainer c = gameVisualContainer.container;
			c.scaleX = zoomScale;
			c.scaleY = zoomScale;
			c.x = ResolutionManager.getGameWidth() * 0.5f - actorForTransform.px * zoomScale;
			c.y = ResolutionManager.getGameHeight() * 0.5f - actorForTransform.py * zoomScale;
		}

		public void updateBounds() {
			float w = ResolutionManager.getGameWidth() / zoomScale;
			float h = ResolutionManager.getGameHeight() / zoomScale;
			boundsFOV.x = px - w * 0.5f;
			boundsFOV.y = py - h * 0.5f;
			boundsFOV.width = w;
			boundsFOV.height = h;
		}

		public void zoom(float scale) {
			zoomScale = scale;
			updateBounds();
			placeContainers();
		}

		// Pushes the camera a distance (pixels) towards an angle (degrees); the camera's components bring it back.
		public void kickback(float angle, float force) {
			double a = angle * System.Math.PI / 180.0;
			EffectKickBack.addToActor(actorForTransform, (float)System.Math.Cos(a) * force, (float)System.Math.Sin(a) * force);
		}

		public void kickbackIfNoOtherKickback(float angle, float force = 10f) {
			if (actorForTransform.getComponent<EffectKickBack>() != null) return;
			kickback(angle, force);
		}

		// A screen point (0,0 top left) in the world as the camera shows it now (shake and zoom included).
		public Point getCoordInWorld(float x, float y) {
			return new Point((x - ResolutionManager.getGameWidth() * 0.5f) / zoomScale + actorForTransform.px,
				(y - ResolutionManager.getGameHeight() * 0.5f) / zoomScale + actorForTransform.py);
		}

		public Point getCoordInWorldWithoutFX(float x, float y) {
			return new Point((x - ResolutionManager.getGameWidth() * 0.5f) / zoomScale + px,
				(y - ResolutionManager.getGameHeight() * 0.5f) / zoomScale + py);
		}

		public Point getCoordInWorldFromStartingPos(float x, float y) {
			return new Point(x - ResolutionManager.getGameWidth() * 0.5f + startingPos.x,
				y - ResolutionManager.getGameHeight() * 0.5f + startingPos.y);
		}

		// A world point on the screen as the camera shows it now.
		public Point getWorldCoordInScreenOutPut(Point world) {
			return new Point((world.x - actorForTransform.px) * zoomScale + ResolutionManager.getGameWidth() * 0.5f,
				(world.y - actorForTransform.py) * zoomScale + ResolutionManager.getGameHeight() * 0.5f);
		}

		// r from 0 to 1 across the field of view.
		public float getRandomXInBounds(float r) {
			return boundsFOV.left + r * boundsFOV.width;
		}

		public float getRandomYInBounds(float r) {
			return boundsFOV.top + r * boundsFOV.height;
		}

		public float getRandomXInBoundsAwayFromBorder(float r, float margin) {
			return boundsFOV.left + margin + r * (boundsFOV.width - margin * 2);
		}

		public float getRandomYInBoundsAwayFromBorder(float r, float margin) {
			return boundsFOV.top + margin + r * (boundsFOV.height - margin * 2);
		}

		// In the field of view, widened by the margins.
		public bool IsPosInFieldOfView(float x, float y, float marginX = 0, float marginY = 0) {
			return x >= boundsFOV.left - marginX && x <= boundsFOV.right + marginX
				&& y >= boundsFOV.top - marginY && y <= boundsFOV.bottom + marginY;
		}

		public bool isInFieldOfVIew(Actor a, float marginX = 0, float marginY = 0) {
			return IsPosInFieldOfView(a.px, a.py, marginX, marginY);
		}

		public override void destroy() {
			base.destroy();
			actorForTransform.destroy();
			if (gameVisualContainer.container.parent != null) gameVisualContainer.container.parent.removeChild(gameVisualContainer.container);
			if (mainCamera == this) mainCamera = null;
		}
	}
}
