/// <summary>
/// Each frame, reads player 1's move axes (or zeroes them when not listening and
/// resetInputIfNotListen is set), applies a per-axis dead zone and rescales any remaining input to
/// length 1. It then adds it to the actor's physics velocity with 0.9 damping, so analog strength
/// is lost past the dead zone. isMoving is read by the rotation and landing components to tell an
/// idle helico from a moving one.
/// </summary>
public class HelicoControl : ActorComponent
{
    public MetaPlayer myController;

    public Point moveInput = new Point();
    public float speed = 2;
    public float thresholdDead = 0.3f;
    public Helico helico;
    public Callback callbackOnDisconnect;
    public int disconnectWait;
    public int secretDisconnectWait;
    public bool isListeningToInput = true;
    public bool resetInputIfNotListen = true;
    public HelicoControl()
	{
	}
	
	public override void start()
	{
		base.start();
		this.helico = this.actor as Helico;
		this.myController = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_1);
	}
	
	public override void update()
	{
		base.update();
		if(isListeningToInput)
		{
            this.listenToController();
		}
		else if(resetInputIfNotListen)
		{
            moveInput.x = 0;
            moveInput.y = 0;
		}
		// The dead zone runs before normalizing. Input (0.2, 0.5) becomes (0, 0.5) and then (0,
		// 1), while (0.2, 0.2) becomes (0, 0) and stays still.
		this.applyThreshold();
		if(this.isMoving())
		{
			this.moveInput.normalize(1);
		}

		this.applyMoveInputToHero();
	}

  
    private void listenToController()
    {
        moveInput.x = this.getHorizontalAxisInput();
        moveInput.y = this.getVerticalAxisInput();
    }
	
	private void applyThreshold()
	{
		if(MathFlash.abs(moveInput.x) < thresholdDead)
		{
			moveInput.x = 0;
		}
		
		if(MathFlash.abs(moveInput.y) < thresholdDead)
		{
			moveInput.y = 0;
		}
	}
	
	private void applyMoveInputToHero()
	{
		
		// Adding input times speed and then scaling by 0.9 settles where v = (v + a) * 0.9, that
		// is v = 9a. With full input and speed 2, vx levels off at 18.
		this.actor.physicComponent.vx += moveInput.x * speed;
		this.actor.physicComponent.vy += moveInput.y * speed;
		
		this.actor.physicComponent.vx *= 0.9f;
		this.actor.physicComponent.vy *= 0.9f;
	}

	public bool isMoving()
	{
		return moveInput.x != 0 || moveInput.y != 0;
	}
    
	public float getHorizontalAxisInput()
    {
		return this.myController.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_X);
    }

    public float getVerticalAxisInput()
    {
        return this.myController.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_Y);
    }

    public static HelicoControl addToActor(Actor actor)
	{
		HelicoControl logic = new HelicoControl();
		actor.addComponent(logic);
		
		return logic;
	}
}
