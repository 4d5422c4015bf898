/*
 * An enemy that starts at the camera's bottom-right corner with horizontal velocity -5 and drags a
 * chain of five RoundSpikes as a swaying flame. createFlames builds the chain at the thrower's
 * position with growing scales and no motion of its own. update pulls each piece toward a point
 * along the current angle, and pieces near the base follow more tightly. updateRotation swings
 * that angle back and forth around 270 degrees. destroy also destroys every piece.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FlameThrower : Enemy
{
	private float angle;
	private float rotation;
	private VectorFlash<RoundSpikes> flames = new VectorFlash<RoundSpikes>();
	private float distanceBetweenFlame = 20f;
	public FlameThrower()
	{
		renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_FLAME_THROWER_ANIM);
		physicComponent = PhysicComponent.addToActor(this);
		physicComponent.vx = -5f;
		setRandomPos();
		LogicDestroyOutsideOfCamBounds.addToActor(this);
		angle = 270f;
		rotation = 0f;
		createFlames(5);
	}
	public override void setRandomPos()
	{
		px = CameraFlash.mainCamera.boundsFOV.right;
		py = CameraFlash.mainCamera.boundsFOV.bottom;
	}
	public void createFlames(int numFlames)
	{
		destroyAllFlames();
		for (int i = 0; i < numFlames; i++)
		{
			RoundSpikes roundSpikes = createFlame();
			// Scale is 1 + (1 - 0.8^i) * 3: piece 0 gets 1, piece 1 gets 1.6 and piece 4 gets
			// about 2.77, so the flame widens toward its tip.
			float falloff = MathFlash.pow(0.8f, i);
			roundSpikes.px = px;
			roundSpikes.py = py;
			roundSpikes.physicComponent.vx = 0f;
			roundSpikes.physicComponent.vy = 0f;
			roundSpikes.physicComponent.gravX = 0f;
			roundSpikes.physicComponent.gravY = 0f;
			roundSpikes.renderComponent.animView.scaleX = 1f + (1f - falloff) * 3f;
			roundSpikes.renderComponent.animView.scaleY = roundSpikes.renderComponent.animView.scaleX;
			// With this component removed, each piece's lifetime rests on destroyAllFlames, which
			// destroy calls.
			roundSpikes.removeComponent(roundSpikes.getComponent(typeof(LogicDestroyOutsideOfCamBounds)));
			flames.push(roundSpikes);
		}
	}
	public override void update()
	{
		base.update();
		renderComponent.animView.rotation = angle;
		int targetX = 0;
		int targetY = 0;
		float dist = distanceBetweenFlame;
		float follow = 0f;
		for (int i = 0; i < flames.length; i++)
		{
			// Follow strength is 0.6^i: piece 0 jumps fully to its target, piece 1 moves 60% of
			// the way and piece 2 moves 36%, so outer pieces lag and bend the chain.
			follow = MathFlash.pow(0.6f, i);
			Actor actor = flames[i];
			// Distance is 60 plus i*20 times the piece's scale, e.g. piece 2 at scale 2.08 sits 60
			// + 2*20*2.08 = 143.2 from the thrower.
			dist = 60f + i * distanceBetweenFlame * actor.renderComponent.animView.scaleX;
			// The int casts cut the targets to whole units before the easing.
			targetX = (int)(px + MyMath.myCos(angle) * dist);
			targetY = (int)(py + MyMath.mySin(angle) * dist);
			actor.px += (targetX - actor.px) * follow;
			actor.py += (targetY - actor.py) * follow;
		}
		updateRotation();
	}
	private void updateRotation()
	{
		rotation += 8f;
		if (rotation > 360f)
		{
			rotation -= 360f;
		}
		// rotation advances 8 degrees per update, so angle swings between 210 and 330 over a
		// 45-update cycle.
		angle = 270f + 60f * MyMath.mySin(rotation);
		if (angle > 360f)
		{
			angle -= 360f;
		}
	}
	public override void destroy()
	{
		base.destroy();
		destroyAllFlames();
	}
	private RoundSpikes createFlame()
	{
		return new RoundSpikes();
	}
	public void destroyAllFlames()
	{
		// The loop drains pieces from the front until none are left; because createFlames calls
		// this first, building again replaces the chain instead of adding to it.
		while (flames.Length > 0)
		{
			Actor actor = flames.shift();
			actor.destroy();
		}
	}
	public static FlameThrower create()
	{
		return new FlameThrower();
	}
}
