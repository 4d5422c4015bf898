/*
 * Builds a helicopter actor from its render, input, physics, particle, landing, collision and
 * invincibility components. It also turns collision pushes into hit reactions. A hit that counts
 * disables input for 30 and knocks the helicopter back harder, with blinking, camera shake, sound
 * and vibration. Then gainContolBack restores input and starts invincibility. While input is off
 * or invincibility runs, collisions only give a small push. gotoLand moves along an arc and then
 * calls land, which snaps the helicopter above the node.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Helico : Actor
{
    public HelicoRenderer helicoRender;
    public HelicoAnimSelector helicoAnimSelector;
    public HelicoControl helicoControl;
    public HelicoRotateBasedOnPhysic helicoRotate;
    public HelicoFlyingPhysics helicoFlyingPhysics;
    public HelicoParticule helicoParticule;
    public HelicoTryToLand helicoTryToLand;
    public HelicoCollisionsPhysic helicoCollisionsPhysic;
    public HelicoTryToEnter helicoTryToEnter;
    public ActorMapLogic actorGameLogic;
    public HelicoInvincible logicInvincible;

    public Helico(ActorMapLogic pActorGameLogic) {

        // The constructor adds the actor to the scene's effect manager itself, so callers do not
        // add it again.
        MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
        actorGameLogic = pActorGameLogic;
        helicoRender = addComponent(new HelicoRenderer(CameraFlashContainers.instance.foreFxVisual)) as HelicoRenderer;
        helicoAnimSelector = addComponent(new HelicoAnimSelector()) as HelicoAnimSelector;
        helicoControl = addComponent(new HelicoControl()) as HelicoControl;
        helicoRotate = addComponent(new HelicoRotateBasedOnPhysic()) as HelicoRotateBasedOnPhysic;
        helicoFlyingPhysics = addComponent(new HelicoFlyingPhysics(actorGameLogic)) as HelicoFlyingPhysics;
        helicoParticule = addComponent(new HelicoParticule()) as HelicoParticule;
        helicoTryToEnter = addComponent(new HelicoTryToEnter(actorGameLogic)) as HelicoTryToEnter;
        helicoCollisionsPhysic = addComponent(new HelicoCollisionsPhysic()) as HelicoCollisionsPhysic;
        logicInvincible = addComponent(new HelicoInvincible()) as HelicoInvincible;
        
        // renderComponent and physicComponent are assigned after all components are added. The
        // physics has zero gravity, so the helicopter hovers unless pushed.
        renderComponent = helicoRender;
        physicComponent = PhysicComponent.addToActor(this);
        physicComponent.gravX = 0;
        physicComponent.gravY = 0;
    }

    internal void pushBackOuchCannotGoThrough(Vector2 v)
    {
        // During recovery or invincibility, a blocking collision still pushes the helicopter out
        // with strength 10. Otherwise it is a full hit with strength 30.
        if (!helicoControl.isListeningToInput || logicInvincible.isInvincible())
        {
            createSmallColHitFx(v);
            physicComponent.PushBack(v.x, v.y, 10);
        }
        else {
            PushBackOuch(v.x, v.y, 30);
        }
    }

    internal void pushBackOuch(Vector2 v) {
        // Unlike the blocking version, a plain hit is ignored entirely during recovery or
        // invincibility.
        if (!helicoControl.isListeningToInput || logicInvincible.isInvincible()) { 
            return;
        }
        PushBackOuch(v.x, v.y, 30);
    }

    internal void pushBackFromWall(Vector2 v)
    {
        createSmallColHitFx(v);
        physicComponent.PushBack(v.x, v.y, 10);
        helicoRender.flyHit();
        // The hit animation is swapped back to flying after 20.
        CallbackWaitEffect.addWaitCallFctToActor(this, helicoRender.fly, 20);
        EffectFadeOut.addToActor(this, 5, 0xFFFFFFu);
        checkForExclamation();
        ModelSoundEnum.playRandomBounceHelico();
    }

    private void checkForExclamation()
    {
        LogicHeroExclamation logicExclamation = getComponent<LogicHeroExclamation>();
        if (logicExclamation == null) {
            logicExclamation = new LogicHeroExclamation();
            logicExclamation.setForHelico();
            addComponent(logicExclamation);
        }
        logicExclamation.tick();
    }

    private void createSmallColHitFx(Vector2 v)
    {
        // The hit effect is skipped while a pushback is still in progress, so repeated contacts do
        // not stack effects.
        if (physicComponent.pushBackX != 0)
            return;
        if (physicComponent.pushBackY != 0)
            return;
        GameEffectPlayOnce fx = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_HELICO_HIT_WALL, px, py);
        // The effect is placed 30 units along the reversed vector and rotated to match it.
        fx.px += v.x * -30;
        fx.py += v.y * -30;
        fx.renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(v.x, v.y);
        squashHard();
    }

    private void squashHard()
    {
        EffectSquash effect = EffectSquash.addToActor(this);
        effect.numRevolution = 2;
        effect.xScaleMax = 0.2f;
        effect.yScaleMax = -0.2f;
    }

    internal void PushBackOuch(float x, float y, float v)
    {
        squashHard();
        physicComponent.PushBack(x, y, (int)v);
        helicoRender.animHit();
        // Input stays off until gainContolBack runs after 30. The blinking lasts 60, so it
        // overlaps the start of invincibility.
        helicoControl.isListeningToInput = false;
        CallbackWaitEffect.addWaitCallFctToActor(this, gainContolBack, 30);
        EffectBlinking.addToActor(this, 60, 0xFF2071u);
        EffectFlashColor.create(0xFF2071u, 5);
        ModelSoundEnum.playRandomHit();
        // Vibration always goes to PLAYER_1, whichever player is flying.
        PlayerManager.instance.SetHitVibrationToPlayer(ModelPlayerEnum.PLAYER_1);

        EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 15, 15);
        checkForExclamation();
    }

    private void gainContolBack()
    {
        helicoRender.fly();
        helicoControl.isListeningToInput = true;
        EffectFadeOut.addToActor(this, 5, 0xFF0000u);
        logicInvincible.startInvincible();
    }

    public void placeOnNode(MetaMapNode node)
    {
        px = node.x;
        // The helicopter rests 75 units above the node. land uses the same offset.
        py = node.y - 75;
        refresh();
    }

    public void takeOff(Callback c)
    {
        helicoRender.takeOff(c);
        helicoAnimSelector.shouldDance = false;
    }

    public void land(MetaMapNode nearSpot)
    {
        helicoRender.land();
        helicoAnimSelector.shouldDance = false;
        px = nearSpot.x;
        py = nearSpot.y - 75;
        physicComponent.vx = 0;
        physicComponent.vy = 0;
        refresh();
    }

    public void gotoLand(MetaMapNode nearSpot)
    {
        LogicArcMove logicArcMove = addComponent(new LogicArcMove()) as LogicArcMove;
        logicArcMove.landX = nearSpot.x;
        // The arc ends 155 units above the node. land then drops the helicopter to 75 above it and
        // clears its velocity.
        logicArcMove.landY = nearSpot.y  - 155;
        logicArcMove.maxY = (nearSpot.y  - 155);
        logicArcMove.startX = px;
        logicArcMove.startY = py;
        logicArcMove.prctEase = 0.012f;
        logicArcMove.callbackOnEnd = new Callback<MetaMapNode>(land, nearSpot);
    }

}
