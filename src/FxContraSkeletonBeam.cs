/*
 * Two edge actors fly apart in opposite directions with a dotted link between them. start creates
 * the link, and creates the edges too unless FxContraSkeletonBeamGroup has already assigned both.
 * Each update aims the link at the edges and turns the edges to match it. Once the timeline's idle
 * time completes, the edges are pulled together faster and faster until they meet at the centre;
 * then they fade out and the link is destroyed. The spawn destroys itself once the link and both
 * edges are destroyed.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxContraSkeletonBeam : Spawn
{
	public FxContraSkeletonBeamEdge edge1;
	public FxContraSkeletonBeamEdge edge2;
	public FxContraSkeletonBeamLink link;
	private ModelFlashAnimation linkAnim = ModelFlashAnimationEnum.FX_CONTRA_LINK_1_ANIM;
	private ModelFlashAnimation edgeAnim = ModelFlashAnimationEnum.FX_CONTRA_EDGE_1_ANIM;
	public float speed = 5f;
	public float rot = 45f;
	public float speedDestroy = 1f;
	public float speedDestroyEase = 0.5f;
	public bool bounceOffWall = true;
	public FxContraSkeletonBeam()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
	}
	public override void destroy()
	{
		base.destroy();
		edge1.destroy();
		edge2.destroy();
		link.destroy();
	}
	public override void start()
	{
		base.start();
		// The link has to exist before checkToCreateEdges, which sets its animation.
		link = new FxContraSkeletonBeamLink();
		checkToCreateEdges();
	}
	private void checkToCreateEdges()
	{
		// Edges assigned by a group skip this setup, so their velocities, link and edge animations
		// and rebound flags are left untouched here.
		if (edge1 != null && edge2 != null)
		{
			return;
		}
		edge1 = new FxContraSkeletonBeamEdge();
		edge2 = new FxContraSkeletonBeamEdge();
		edge1.setPos(px, py);
		edge2.setPos(px, py);
		edge1.logicRebound.enabled = bounceOffWall;
		edge2.logicRebound.enabled = bounceOffWall;
		link.modelAnim = linkAnim;
		edge1.modelAnim = edgeAnim;
		edge2.modelAnim = edgeAnim;
		float f = rot;
		// The second edge flies the opposite way, e.g. rot 45 sends the edges at 45 and 225
		// degrees.
		float f2 = rot + 180f;
		edge1.physicComponent.vx = MyMath.myCos(f) * speed;
		edge1.physicComponent.vy = MyMath.mySin(f) * speed;
		edge2.physicComponent.vx = MyMath.myCos(f2) * speed;
		edge2.physicComponent.vy = MyMath.mySin(f2) * speed;
		edge1.refresh();
		edge2.refresh();
	}
	public override void setRandomPos()
	{
		px = CameraFlash.mainCamera.boundsFOV.right;
		py = CameraFlash.mainCamera.startingPos.y;
	}
	public override void update()
	{
		base.update();
		checkToConvergeToCenter();
		updateLink();
		checkToDestroy();
	}
	private void checkToDestroy()
	{
		// The spawn destroys itself only after the link and both edges are all destroyed.
		if (!link.destroyed)
		{
			return;
		}
		if (!edge1.destroyed)
		{
			return;
		}
		if (!edge2.destroyed)
		{
			return;
		}
		destroy();
	}
	private void checkToConvergeToCenter()
	{
		if (!timeline.isIdleTimeComplete())
		{
			return;
		}
		if (link.destroyed)
		{
			return;
		}
		// The pull speeds up every update, e.g. with the defaults 1.5, 2, 2.5 and so on.
		speedDestroy += speedDestroyEase;
		Point delta = link.getDelta();
		// Once the gap is shorter than one step, both edges snap to the centre instead of stepping
		// past each other.
		if (delta.Length < speedDestroy)
		{
			Point center = link.getCenter();
			edge1.px = center.x;
			edge1.py = center.y;
			edge2.px = center.x;
			edge2.py = center.y;
			edge1.bounceToFadeOut();
			edge2.bounceToFadeOut();
			link.destroy();
		}
		else
		{
			// delta points from edge1 to edge2; edge1 moves along it and edge2 against it, so the
			// gap shrinks by twice speedDestroy per update.
			delta.normalize(speedDestroy);
			edge1.px += delta.x;
			edge1.py += delta.y;
			edge2.px -= delta.x;
			edge2.py -= delta.y;
		}
	}
	public override void initWithMetaspawn(MetaSpawn m)
	{
		base.initWithMetaspawn(m);
		speed = m.metaParams.getNumber(ModelParamEnum.SPEED);
		// SPEED_DESTROY is scaled by 0.1, and results at or below zero become 0.1, so the pull
		// always speeds up.
		speedDestroyEase = m.metaParams.getNumber(ModelParamEnum.SPEED_DESTROY) * 0.1f;
		rot = m.metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
		bounceOffWall = m.metaParams.getBool(ModelParamEnum.BOUNCE_OFF_WALL);
		linkAnim = m.metaParams.getFlashAnimStr("linkAnim");
		edgeAnim = m.metaParams.getFlashAnimStr("edgeAnim");
		if (speedDestroyEase <= 0f)
		{
			speedDestroyEase = 0.1f;
		}
	}
	private void updateLink()
	{
		if (link.destroyed)
		{
			return;
		}
		link.p1.x = edge1.px;
		link.p1.y = edge1.py;
		link.p2.x = edge2.px;
		link.p2.y = edge2.py;
		// shortenLink moves p1 8 units toward p2, so the dotted line starts just off edge1.
		link.shortenLink(8f);
		float rotation = link.getRotation();
		edge1.renderComponent.animView.rotation = rotation;
		edge2.renderComponent.animView.rotation = rotation;
		edge1.renderComponent.animView.refresh();
		edge2.renderComponent.animView.refresh();
	}
	public static FxContraSkeletonBeam create()
	{
		FxContraSkeletonBeam fxContraSkeletonBeam = new FxContraSkeletonBeam();
		return fxContraSkeletonBeam;
	}
}
