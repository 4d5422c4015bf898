/*
 * Runs one horizontal lava attack. It marks three nodes with target crosses and shakes the camera.
 * After a wait of 60 it clears the crosses, raises the water to y 0, holds it there for a second,
 * then lowers it back to where it started. The hero touching the water at any point triggers the
 * map's Rewind. A finished cycle restores the water, stops the shake, calls the end callback and
 * removes the component.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;

public class LogicMapVolcan_Elevator_LavaHorizontalAttack : ActorComponent
{
    private LogicMapVolcan_Elevator logicMap;
    private Callback endCallback;

    //Fx
    private GameEffect xTarget1;
    private GameEffect xTarget2;
    private GameEffect xTarget3;

    private FxWaterMap fxWater;

    private float delayIdle;
    private bool IN;
    private bool IDLE;
    private bool OUT;
    private float InitalYPos;

    private EffectShakeConstant constantShake;

    public LogicMapVolcan_Elevator_LavaHorizontalAttack(LogicMapVolcan_Elevator i_LogicMap, MetaMapNode nodeBottomLeft, MetaMapNode nodeBottom, MetaMapNode nodeBottomRight, FxWaterMap i_FXWater, Callback i_EndCallback)
    {
        logicMap = i_LogicMap;
        logicMap.actor.addComponent(this);

        endCallback = i_EndCallback;

        //Initiliazing Fx
        fxWater = i_FXWater;

        xTarget1 = logicMap.createXAccordingToNode(nodeBottomLeft);
        xTarget2 = logicMap.createXAccordingToNode(nodeBottom);
        xTarget3 = logicMap.createXAccordingToNode(nodeBottomRight);

        CallbackWaitEffect.addWaitCallbackToActor(logicMap.actor, new Callback(LavaStart), 60);

        constantShake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 5, 5);

        IN = false;
        IDLE = false;
        delayIdle = 1f;
        OUT = false;

        // Water height at construction; the OUT step stops here.
        InitalYPos = fxWater.py;
    }

    private void LavaStart()
    {
        IN = true;

        xTarget1.destroy();
        xTarget1 = null;

        xTarget2.destroy();
        xTarget2 = null;

        xTarget3.destroy();
        xTarget3 = null;

    }

    public override void update()
    {
        base.update();

        Hero hero = logicMap.actorMapLogic.heroCursor;

        // The hero is hit once it is at or below the water surface at its x. This check runs from
        // the first frame, before the rise starts, and on a hit the water is left where it is.
        if (hero.py >= fxWater.getYat(hero.px))
        {
            constantShake.destroyAndRemoveFromActor();
            logicMap.Rewind();
            destroyAndRemoveFromActor();
            return;
        }

        if (IN)
        {
            // The water rises at 150 per second and clamps at 0; from the 190 the map leaves it
            // at, that takes about 1.27 seconds.
            fxWater.py = fxWater.py - 150 * Time.deltaTime;

            if (fxWater.py <= 0)
            {
                fxWater.py = 0;
                IN = false;
                IDLE = true;
            }
        }

        // IDLE starts in the same frame that IN ends, so the one-second hold begins at once.
        if (IDLE)
        {
            delayIdle -= Time.deltaTime;
            if (delayIdle <= 0)
            {
                IDLE = false;
                OUT = true;

            }
        }

        if (OUT)
        {
            // The water drops back at the same 150 per second and clamps at its starting height.
            fxWater.py = fxWater.py + 150 * Time.deltaTime;

            if (fxWater.py >= InitalYPos)
            {
                fxWater.py = InitalYPos;
                OUT = false;
                constantShake.destroyAndRemoveFromActor();

                endCallback.DoCallback();

                destroyAndRemoveFromActor();
            }
        }
    }
}
