/*
 * Runs one lava circle attack. It registers itself on the map actor and plays a one-shot effect at
 * a random top node, firing water waves and splashes on two animation frames. While the effect's
 * head clip is within 40 units of the hero, it calls the map's Rewind. When the animation ends, it
 * calls its callback and removes itself.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine;

class LogicMapVolcan_Elevator_LavaCircleAttack : ActorComponent
{
    private Callback callback;

    private GameEffectPlayOnce fxAttack;
    private LogicMapVolcan_Elevator logicMap;

    public LogicMapVolcan_Elevator_LavaCircleAttack(LogicMapVolcan_Elevator pLogicMap, Callback pCallback)
    {
        logicMap = pLogicMap;
        callback = pCallback;

        logicMap.actor.addComponent(this);

        // The x comes from node 1, 2 or 3, picked at random; the y is node 5's height.
        fxAttack = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOLCAN_ELEVATOR_FLOWER_JUMP_CIRCLE, pickRandomX(), logicMap.elevatorNode5.y);
        // Frames 90 and 168 trigger splashes 230 to the left and right of the effect.
        fxAttack.renderComponent.animView.addCallbackOnFrame(new Callback(fakeWaveStart), 90);
        fxAttack.renderComponent.animView.addCallbackOnFrame(new Callback(fakeWaveEnd), 168);
        fxAttack.renderComponent.animView.addEndCallback(new Callback(onEndAtk));
    }

    public override void destroy()
    {
        base.destroy();
        fxAttack = null;
    }

    private float pickRandomX()
    {
        VectorFlash<MetaMapNode> xPossibility = new VectorFlash<MetaMapNode>();
        xPossibility.push(logicMap.elevatorNode1);
        xPossibility.push(logicMap.elevatorNode2);
        xPossibility.push(logicMap.elevatorNode3);
        return xPossibility.pickRandom().x;
    }

    private void startAtk()
    {
    }

    public override void update()
    {
        // Skips work after destroy, which clears fxAttack.
        if (destroyed) return;

        base.update();

        Hero hero = logicMap.actorMapLogic.heroCursor;

        // The head position is the effect position plus the headMc offset; its squared distance to
        // the hero is compared with 40 * 40 = 1600.
        if (MyMath.distSquared(fxAttack.px + headMc.x, fxAttack.py + headMc.y, hero.px, hero.py) < 40 * 40)
        {
            logicMap.Rewind();
        }
    }

    private void fakeWaveStart()
    {
        // Adds a medium wave of strength 2 to the water and a splash 250 below the effect origin,
        // played at 60 fps.
        logicMap.fxWater.fakeWaveMedium(fxAttack.px - 230, 2);
        GameEffectPlayOnce waterSplash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, fxAttack.px - 230, fxAttack.py + 250);
        waterSplash.renderComponent.animView.setScale(1);
        waterSplash.renderComponent.animView.fps = 60;
    }

    private void fakeWaveEnd()
    {
        logicMap.fxWater.fakeWaveMedium(fxAttack.px + 230, 2);
        GameEffectPlayOnce waterSplash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backgroundVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_VOLCANO_BIG_SPLASH_BOAT_LAND_ANIM, fxAttack.px + 230, fxAttack.py + 250);
        waterSplash.renderComponent.animView.setScale(1);
        waterSplash.renderComponent.animView.fps = 60;
    }

    /// <summary>
    /// The callback runs before the component removes itself.
    /// </summary>
    private void onEndAtk()
    {
        if (callback != null)
            callback.call();

        destroyAndRemoveFromActor();
    }

    public DisplayObject headMc
    {
        get
        {
            return fxAttack.renderComponent.animView.anim.getChildByName("headMc");
        }
    }
}
