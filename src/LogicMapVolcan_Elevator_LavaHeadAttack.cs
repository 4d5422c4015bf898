/*
 * Drops one lava ball from above the camera view at a random x; it spins, falls and bounces
 * between side walls. If it touches the hero it calls the map's Rewind. Once it leaves the screen
 * it removes itself and then calls its callback.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;

class LogicMapVolcan_Elevator_LavaHeadAttack : ActorComponent
{
    private Callback callback;

    private GameEffect fxHead;
    private FxWaterMap fxWater;
    private LogicMapVolcan_Elevator logicMap;
    private LogicReboundOnWalls logicRebound;
    private float scale;
    private float distSquared;

    public LogicMapVolcan_Elevator_LavaHeadAttack(LogicMapVolcan_Elevator logicMap, FxWaterMap fxWater, Callback callback)
    {
        this.logicMap = logicMap;
        this.fxWater = fxWater;
        this.callback = callback;

        logicMap.actor.addComponent(this);

        // Spawn x is random within the camera bounds, at least 250 from the border; spawn y is 75
        // above the top of the view.
        fxHead = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOLCAN_BALL_FLOWER, CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MathFlash.random(), 250), CameraFlash.mainCamera.boundsFOV.top - 75f);
        fxHead.physicComponent = PhysicComponent.addToActor(fxHead);
        fxHead.physicComponent.vy = 2f;

        // Scale lies in [0.5, 1), and smaller balls spin faster: scale 0.5 gives speed 3, scale 1
        // gives 2.
        scale = MathFlash.random() * 0.5f + 0.5f;

        fxHead.renderComponent.animView.setScale(scale);

        LogicRotate rotate = fxHead.addComponent(new LogicRotate()) as LogicRotate;

        rotate.rotateSpeed = 2 + (1 - scale) * 2;

        logicRebound = fxHead.addComponent(new LogicReboundOnWalls()) as LogicReboundOnWalls;
        // Rebounds happen between x -400 and 400; the vertical bounds of -2000 to 2000 lie far off
        // screen.
        logicRebound.bounds.x = -400;
        logicRebound.bounds.width = 800;

        logicRebound.bounds.y = -2000;
        logicRebound.bounds.height = 4000;

        // The hit radius grows with size: scale 0.8 gives 40, compared squared as 1600.
        float dist = 50 * scale;
        distSquared = dist *dist;
    }

    public override void destroy()
    {
        base.destroy();

        if (fxHead != null)
        {
            fxHead.destroy();
            fxHead = null;
        }
    }

    public override void update()
    {
        base.update();

        Hero hero = logicMap.actorMapLogic.heroCursor;

        if (MyMath.distSquared(fxHead.px, fxHead.py, hero.px, hero.py) < distSquared)
        {
            logicMap.Rewind();
            return;
        }

        // Leaving the screen beyond a 100 margin removes the ball first, then reports to the
        // callback.
        if (LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(fxHead, 100, 100))
        {
            destroyAndRemoveFromActor();
            if (callback != null)
                callback.call();
        }
    }
}
