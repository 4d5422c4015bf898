/// <summary>
/// Drives the helico's look each frame from its physics and its HelicoControl state, so both must
/// exist on the same Helico. The body tilts by horizontal velocity, plus vertical velocity on late
/// body frames. The body frames step toward the facing side, two steps when idle. The eyes ease
/// toward the velocity or a lookAt point. A change of side triggers a squash and white fade. The
/// EffectRotate added in start only runs while the helico is controlled and idle. side is also read
/// and written by HelicoTryToEnter around take-off and landing.
/// </summary>
public class HelicoRotateBasedOnPhysic : ActorComponent
{

	
	private Helico helico;
	Point pEye1 = new Point();
	Point pEye2 = new Point();



	/// <summary>
	/// Starts at 0, so the first side found does not count as a flip.
	/// </summary>
	private  int lastSide;
	public int side;
	/// <summary>
	/// When set, it overrides both the facing side and the eye direction.
	/// </summary>
	public Point lookAt;
	public Point velocityOfHelice = new Point();
    EffectRotate rotateEffect;

	public override void start()
	{
		base.start();
		this.helico = this.actor as Helico;
        rotateEffect = actor.addComponent(new EffectRotate()) as EffectRotate;
        rotateEffect.enabled = false;
        rotateEffect.xDistance = 0;
        rotateEffect.speedRotY = 3;
	}

	public override void update()
	{
		base.update();
		rotateBody();
		rotateEyes();
        hoverHelicoWhenStatic();

    }

    /// <summary>
    /// Any input, or losing control, turns the rotate effect off and resets its changes, so it only
    /// shows while hovering in place.
    /// </summary>
    private void hoverHelicoWhenStatic()
    {
        if (!isControlling() || helico.helicoControl.isMoving())
        {
            rotateEffect.enabled = false;
            rotateEffect.rotY = 0;
            rotateEffect.resetChanges(); 
            return;
        }

        rotateEffect.enabled = true; ;
    }

    private bool isControlling()
    {
        return helico.helicoControl.enabled;
    }

    private void rotateBody()
	{
		if (helico.helicoRender.body == null)
		{
			return;
		}
		
		float rotation = helico.physicComponent.vx;
		
		side = getSide();

		int frameBody = helico.helicoRender.body.currentFrame;
		// This is integer division. Frames 1 to 29 give 0 and frame 30 gives -1, so vertical speed
		// only adds to the tilt from frame 30 on.
		float speedDownRotation = (frameBody - 15) / 15 * -1;
	
		rotation += helico.physicComponent.vy * speedDownRotation;

		
		velocityOfHelice.x = helico.helicoRender.helice.x;
		velocityOfHelice.y = helico.helicoRender.helice.y;

		// When idle, a second step makes the body turn twice as fast toward its side.
		if (side < 0)
		{
			helico.helicoRender.body.nextFrame();
			if (!helico.helicoControl.isMoving())
			{
                helico.helicoRender.body.nextFrame();
			}
		}
		else if (side > 0)
		{
			helico.helicoRender.body.prevFrame();
			if (!helico.helicoControl.isMoving())
			{
                helico.helicoRender.body.prevFrame();
			}
		}
		
		helico.helicoRender.body.rotation = rotation;
		
		if (lastSide != side && lastSide != 0)
		{
			squash();
		}
		lastSide = side;
	}

	/// <summary>
	/// lookAt wins over input. Any horizontal input comes next. With neither, the previous side is
	/// kept, so an idle helico keeps its facing.
	/// </summary>
	private int getSide()
	{
		if (this.lookAt != null)
		{
			if (this.lookAt.x >= helico.px)
			{
				return 1;
			}
			return -1;
		}
		if (helico.helicoControl.moveInput.x != 0)
		{
			return helico.helicoControl.moveInput.x > 0 ? 1 : -1;
		}
		
		return this.side;
	}
	
	/// <summary>
	/// A single scratch point shared by every instance, so it must not be kept between calls.
	/// </summary>
	private static Point lookAtTemp = new Point();
	private void rotateEyes()
	{
		if(helico.helicoRender.eye1 == null)
		{
			return ;
		}

		float vx = helico.physicComponent.vx;
		float vy = helico.physicComponent.vy;
		if(this.lookAt != null)
		{
			lookAtTemp.x = this.lookAt.x - this.actor.px;
			lookAtTemp.y = this.lookAt.y - this.actor.py;
			// Clamping to 150 and scaling by 0.1 limits a lookAt offset to 15 px.
			if(lookAtTemp.Length > 150)
			{
				lookAtTemp.normalize(150);
			}
			vx = lookAtTemp.x * 0.1f;
			vy = lookAtTemp.y * 0.1f;
		}
		
		
		// The eye on the side of motion moves fully and the other by half. For vx = 10, eye1 goes
		// to -8 and eye2 to 13.
		pEye1.x = -18 + vx * (vx > 0 ? 1 : 0.5f);
		pEye1.y = -7 + vy;
		
		pEye2.x = 8 + vx * (vx < 0 ? 1 : 0.5f);
		pEye2.y = -7 + vy;
		
		
		placeMovieClipWithEase(helico.helicoRender.eye1, pEye1.x, pEye1.y, 0.8f);
		placeMovieClipWithEase(helico.helicoRender.eye2, pEye2.x, pEye2.y, 0.8f);
	}
	
	private void placeMovieClipWithEase(DisplayObject mc, float x, float y, float ease)
	{
		// Each call closes a fraction ease of the remaining gap, so 0.8 covers 80% per frame.
		mc.x += (x - mc.x) * ease;
		mc.y += (y - mc.y) * ease;
	}

	private void squash()
	{
		EffectSquash squash = EffectSquash.addToActor(this.actor);
		squash.numRevolution = 2;
		squash.xScaleMax = 0.1f;
		squash.yScaleMax = -0.1f;
		
		EffectFadeOut fadeOut = EffectFadeOut.addToActor(this.actor, 5, 0xffffff);
		fadeOut.prct = 0.25f;
		fadeOut.start();
	}
	
	
}
