/*
 * Reads one player's movement and dash input each update and turns it into boat velocity: the
 * horizontal axis adds to vx with drag, and a dash starts a jump through BoatPhysics unless one is
 * already running. start must run before update, because it picks the player that every input read
 * uses. Outside the HEX version type, a held disconnect input counted over consecutive updates
 * tears the boat down. The static PAUSE_CONTROL flag stops every instance from reading input or
 * moving.
 */
using UnityEngine;

public class BoatControl : ActorComponent
{

    /// <summary>
    /// Static, so setting it freezes input and movement for every boat at once.
    /// </summary>
    public static bool PAUSE_CONTROL = false;

    public MetaPlayer metaPlayerController;
    public Boat boat;

    public Callback callbackOnDisconnect;
    public int disconnectWait = 0;
    public int secretDisconnectWait = 0;

    public Point moveInput = new Point();
    public float speed = 2f;
    public float speedJump = -15;
    /// <summary>
    /// Axis values whose magnitude is below this are treated as zero by applyThreshold.
    /// </summary>
    public float thresholdDead = 0.3f;

    public bool canInput = true;

    public bool isListenToController = true;
    public bool DEBUG_isAlwaysJump = false;
    
    public override void start()
    {
        base.start();

        // The component expects to sit on a Boat, since applyMoveInputToHero reads
        // boat.boatPhysics.
        boat = actor as Boat;
        metaPlayerController = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_1);

        // In the HEX version the first player model that is not "none" is used, checked from
        // PLAYER_1 to PLAYER_4. If all four are none, PLAYER_4 is kept.
        if (VersionInfo.isVersionType(VersionInfo.VersionType.HEX))
        {
            if (metaPlayerController.modelPlayerType.isNone())
            {
                metaPlayerController = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_2);
            }
            if (metaPlayerController.modelPlayerType.isNone())
            {
                metaPlayerController = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_3);
            }
            if (metaPlayerController.modelPlayerType.isNone())
            {
                metaPlayerController = PlayerManager.instance.getFromModel(ModelPlayerEnum.PLAYER_4);
            }
        }
    }

    public override void update()
    {
        base.update();
        if (PAUSE_CONTROL)
            return;

        // The disconnect input must be held for 60 updates in a row. Any update without it resets
        // the count to zero.
        if (!VersionInfo.isVersionType(VersionInfo.VersionType.HEX))
        {
            if (disconnectInput())
            {
                disconnectWait++;
                if (disconnectWait >= 60)
                {
                    // Returning right away skips the movement step for an actor that has just been
                    // destroyed.
                    deconnnectAndDie();
                    return;
                }
            }
            else
            {
                disconnectWait = 0;
            }
        }

        // The order matters: read the raw axes, clear small values, then normalize. When
        // isListenToController is false, the last moveInput is applied again on every update.
        if (isListenToController)
        {
            listenToController();
            applyThreshold();
        }
        // Only a non-zero vector is normalized. A zero vector stays zero and adds no thrust.
        if (isMoving())
        {
            moveInput.normalize(1f);
        }
        applyMoveInputToHero();
    }

    /// <summary>
    /// Disconnects the player steering the boat; the callback fires after destroy.
    /// </summary>
    public void deconnnectAndDie()
    {
        // The player is disconnected before the actor is destroyed, while metaPlayerController
        // still points at it.
        PlayerManager.instance.disconnectPlayer(metaPlayerController.modelPlayer);
        actor.destroy();

        if (callbackOnDisconnect != null)
        {
            callbackOnDisconnect.call();
        }
    }


    private void listenToController()
    {
        // With input blocked the vector is zeroed instead of frozen, so the boat coasts to a stop
        // under the drag in applyMoveInputToHero.
        if (!canInput)
        {
            moveInput.x = 0;
            moveInput.y = 0;
            return;
        }
        moveInput.x = getHorizontalAxisInput();
        moveInput.y = getVerticalAxisInput();
    }

    private void applyThreshold()
    {
        if (MathFlash.abs(moveInput.x) < thresholdDead)
        {
            moveInput.x = 0f;
        }
        if (MathFlash.abs(moveInput.y) < thresholdDead)
        {
            moveInput.y = 0f;
        }
    }

    private void applyMoveInputToHero()
    {
        // Thrust followed by a 0.9 drag gives a top speed. With x = 1 and speed 2, v settles where
        // v = 0.9 × (v + 2), which is vx = 18. Vertical input is never applied.
        actor.physicComponent.vx += moveInput.x * speed;
        actor.physicComponent.vx *= 0.9f;

        // isJumping is cleared by BoatPhysics on landing, so a held dash cannot start a second
        // jump in mid-air. speedJump is negative, so the jump goes upward.
        if (isDashingInput() && !boat.boatPhysics.isJumping)
        {
            actor.physicComponent.vy = speedJump;
            boat.boatPhysics.jump();
        }
    }

    public bool isMoving() {
        return moveInput.x != 0 || moveInput.y != 0;
    }
    public float getHorizontalAxisInput()
    {
       return  metaPlayerController.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_X);
    }

    public float getVerticalAxisInput()
    {
        return metaPlayerController.getAxisOfAction(ModelControlActionEnum.AXIS_MOVE_Y);
    }

    public bool disconnectInput()
    {
        return metaPlayerController.isDisconnectInput();
    }

    public bool shouldDisconnectNow()
    {
        return metaPlayerController.modelPlayerControlType.isNone();
    }

    public bool isDashingInput() {
        // In a debug build with DEBUG_isAlwaysJump set, the boat jumps again on every landing.
        if (VersionInfo.isDebug && DEBUG_isAlwaysJump) {
            return true;
        }
        return metaPlayerController.isDashingInput();
    }

    /// <summary>
    /// Adds the component to the actor but does not run start, so the player is chosen later, when
    /// the actor starts its components.
    /// </summary>
    public static BoatControl addToActor(Actor actor) {
        BoatControl logic = new BoatControl();
        actor.addComponent(logic);
        return logic;
    }
}
