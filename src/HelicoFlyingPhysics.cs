/*
 * Manages four display-only hero figures hanging from the helicopter as a chain. Each figure has
 * its own physics and is tied by a distance joint to the previous link, the first to the
 * helicopter. start creates figures and joints in matching order, so allFakeHero[i] pairs with
 * allJoint[i], which dropHero relies on. Each update aligns the figures to their joint angles and
 * switches joints and visibility from the helicopter's throw, flight and take-off animations.
 * dropHero sends a separate effect along an arc to a map node and runs a callback when it lands.
 */
using UnityEngine;
using Assets.Plugins.jalvelixEngine.utils;
using Rewired;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;

public class HelicoFlyingPhysics : ActorComponent
{
    public GameEffect hero1;
    public GameEffect hero2;
    public GameEffect hero3;
    public GameEffect hero4;
    /// <summary>
    /// joint1 links the helicopter to hero1, and each later joint links one hero to the next.
    /// </summary>
    LogicJointBetweenActor joint1;
    LogicJointBetweenActor joint2;
    LogicJointBetweenActor joint3;
    LogicJointBetweenActor joint4;

    Helico helico;
    ActorMapLogic actorGameLogic;
    /// <summary>
    /// Base easing for arc throws; dropHero lowers it by 0.0016 per hero index.
    /// </summary>
    public float prctEaseArcThrow = 0.017f;
    /// <summary>
    /// The arc apex is placed this far above the higher of the start and landing points.
    /// </summary>
    public float heightArc = 150;

    public VectorFlash<GameEffect> allFakeHero = new VectorFlash<GameEffect>();
    public VectorFlash<LogicJointBetweenActor> allJoint = new VectorFlash<LogicJointBetweenActor>();

    public HelicoFlyingPhysics(ActorMapLogic pActorGameLogic )
    {
        actorGameLogic = pActorGameLogic;
    }

    public override void start()
    {
        base.start();
        this.helico = this.actor as Helico;
        // hero1 uses the hands animation at frame 1 with colour 0, which createFakeHeroWithPhysics
        // treats as no tint. The others use the hero shape at frames 2 to 4 with player colours.
        this.hero1 = this.createFakeHeroWithPhysics(ModelFlashAnimationEnum.FX_HELICO_HANDS_ANIM,1,0);
        this.hero2 = this.createFakeHeroWithPhysics(ModelFlashAnimationEnum.HERO_SHAPE, 2, ModelPlayerEnum.PLAYER_2.color);
        this.hero3 = this.createFakeHeroWithPhysics(ModelFlashAnimationEnum.HERO_SHAPE, 3, ModelPlayerEnum.PLAYER_3.color);
        this.hero4 = this.createFakeHeroWithPhysics(ModelFlashAnimationEnum.HERO_SHAPE , 4, ModelPlayerEnum.PLAYER_4.color);
        this.joint1 = createJoint(this.actor,hero1,40);
        this.joint2 = createJoint(hero1, hero2, 15);
        this.joint3 = createJoint(hero2, hero3, 15);
        this.joint4 = createJoint(hero3, hero4, 15);
    }

    public void resetJointsDist() {
		// Joints exist only after start, so before it this does nothing. It restores the distances
		// set in start, undoing the 0 that dropHero assigns.
		if (this.joint1 == null) {
			return;
		}
        this.joint1.dist = 40;
        this.joint2.dist = 15f;
        this.joint3.dist = 15;
        this.joint4.dist = 15;
    }

    private LogicJointBetweenActor createJoint(Actor a1, Actor a2, int dist)
    {
        // Every joint is added as a component of the helicopter actor, whichever two actors it
        // links.
        LogicJointBetweenActor j = this.actor.addComponent(LogicJointBetweenActor.create(a1, a2, dist)) as LogicJointBetweenActor;
        allJoint.push(j);
        return j;
    }

    private GameEffect createFakeHeroWithPhysics(ModelFlashAnimation animId,int pFrame,uint pColor)
    {
        // Figures spawn at the helicopter's position truncated to int.
        GameEffect g = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, animId, (int)actor.px, (int)actor.py);
        g.renderComponent.animView.gotoAndStop(pFrame);
        if (pColor != 0) {
            Utils.setColorUnity(g.renderComponent.animView.anim, pColor);
        }
        g.physicComponent = PhysicComponent.addToActor(g);
        this.allFakeHero.push(g);
        return g;
    }

    public override void update()
    {
        base.update();
        

        // hero1's rotation is offset by -90 from its joint angle; the others use the joint angle
        // directly.
        hero1.renderComponent.animView.rotation = this.joint1.rotationBetweenPoint-90;
        hero2.renderComponent.animView.rotation = this.joint2.rotationBetweenPoint;
        hero3.renderComponent.animView.rotation = this.joint3.rotationBetweenPoint;
        hero4.renderComponent.animView.rotation = this.joint4.rotationBetweenPoint;

        if (helico.helicoRender.isThrowing())
        {   
            // During a throw only joint1 is disabled, so hero1 can follow the thrown-hero clip
            // while the rest of the chain stays linked. Up to frame 42 hero1 sits hidden on
            // heroThrown, with x scaled by the animation's scaleX. After that it snaps to the
            // helicopter and shows. Frame 42 is also where HelicoRenderer.throwAnim fires its
            // callback.
            joint1.enabled = false;
            if (helico.helicoRender.animView.getCurrentFrame() <= 42)
            {
                hero1.px = helico.helicoRender.heroThrown.x * helico.helicoRender.animView.scaleX + actor.px;
                hero1.py = helico.helicoRender.heroThrown.y + actor.py;
                hero1.renderComponent.animView.anim.visible = false;
            }
            else {
                hero1.px = actor.px;
                hero1.py = actor.py;
                hero1.renderComponent.animView.anim.visible = true;
            }
        }
        else if (helico.helicoRender.isFlying()|| isTakingOff())
        {
            // Flying or a late take-off re-enables every joint and shows the figures according to
            // the friend count. During take-off, hero1 is then hidden again and held on
            // heroThrown.
            setAllVisible(true);
            this.joint1.enabled = true;
            this.joint2.enabled = true;
            this.joint3.enabled = true;
            this.joint4.enabled = true;
            if (isTakingOff()) {
                hero1.px = helico.helicoRender.heroThrown.x * helico.helicoRender.animView.scaleX + actor.px;
                hero1.py = helico.helicoRender.heroThrown.y + actor.py;
                hero1.renderComponent.animView.anim.visible = false;
            }
        }
        else
        {
            setAllVisible(false);
        }
        

        // Whenever the helicopter itself is hidden, for instance while HelicoInvincible blinks it,
        // all figures are hidden, overriding the branches above.
        if (!helico.renderComponent.animView.anim.visible)
        {
            setAllVisible(false);
        }    
    }

    /// <summary>
    /// Take-off counts only from frame 128 on. Earlier frames fall through to the else branch in
    /// update, which hides the figures.
    /// </summary>
    bool isTakingOff() {
        if (!helico.helicoRender.isTakingOff()) return false;
        if (helico.helicoRender.animView.getCurrentFrame() < 128)
        {
            return false;
        }
        return true;
    }

    public void resetAllHeroPosToHero1()
    {
        // Places hero1 on the thrown-hero clip offset and stacks the other three figures on the
        // same point.
        hero1.px = helico.helicoRender.heroThrown.x+actor.px;
        hero1.py = helico.helicoRender.heroThrown.y + actor.py;
        hero2.setPos(hero1.px, hero1.py);
        hero3.setPos(hero1.px, hero1.py);
        hero4.setPos(hero1.px, hero1.py);
        hero1.refresh();
        hero2.refresh();
        hero3.refresh();
        hero4.refresh();
    }
    public void pushAllHeroPos(int x, int y)
    {
        // Shifts every figure by the same offset, so their spacing relative to each other is
        // unchanged.
        hero1.px += x;
        hero2.px += x;
        hero3.px += x;
        hero4.px += x;
        hero1.py+= y;
        hero2.py += y;
        hero3.py += y;
        hero4.py += y;
        hero1.refresh();
        hero2.refresh();
        hero3.refresh();
        hero4.refresh();
    }

    public void resetAllHeroPos()
    {
        // Lays the figures out in a column at increasing y, each one joint distance from the
        // previous. Example with default distances and actor y 100: 140, 155, 170, 185.
        hero1.setPos(actor.px, actor.py+joint1.dist);
        hero2.setPos(actor.px, hero1.py + joint2.dist);
        hero3.setPos(actor.px, hero2.py + joint3.dist);
        hero4.setPos(actor.px, hero3.py + joint4.dist);
        hero1.refresh();
        hero2.refresh();
        hero3.refresh();
        hero4.refresh();
    }

    private void setAllVisible(bool b)
    {
        hero1.renderComponent.animView.anim.visible = b;
        // The friend count gates the trailing figures: with 2 friends hero2 and hero3 show and
        // hero4 stays hidden.
        hero2.renderComponent.animView.anim.visible = b && actorGameLogic.friendsManager.getNumFriends() >= 1;
        hero3.renderComponent.animView.anim.visible = b && actorGameLogic.friendsManager.getNumFriends() >= 2;
        hero4.renderComponent.animView.anim.visible = b && actorGameLogic.friendsManager.getNumFriends() >= 3;
    }

    public GameEffect dropHero1(MetaMapNode spot,Callback c)
    {
        // Drops from slot 0 (hero1), then overrides the drop to frame 1 in player 1 colour and
        // disables every joint.
        GameEffect g = dropHero(ModelPlayerShapeEnum.SHAPE_SQUARE , spot, c,0);
        g.renderComponent.animView.gotoAndStop(1);
        Utils.setColorUnity(g.renderComponent.animView.anim, ModelPlayerEnum.PLAYER_1.color);
        this.joint1.enabled = false;
        this.joint2.enabled = false;
        this.joint3.enabled = false;
        this.joint4.enabled = false;
        return g;
    }

    public void dropHero(MetaHelicoDropHeroParam metaDropHeroParam) {
        this.dropHero(metaDropHeroParam.playerShape, metaDropHeroParam.node, metaDropHeroParam.c, metaDropHeroParam.heroId);
    }

    public GameEffect dropHero(ModelPlayerShape playerShape,MetaMapNode node,Callback c, int heroId)
    {
        // heroId indexes both lists, which start fills in matching order, so ids 0 to 3 map to
        // hero1 to hero4 and joint1 to joint4.
        GameEffect fakeHero = this.allFakeHero[heroId];
        LogicJointBetweenActor joint = this.allJoint[heroId];

        GameEffect drop = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_SHAPE, fakeHero.px, fakeHero.py);
        
        Utils.setColorUnity(drop.renderComponent.animView.anim, ModelPlayerEnum.PLAYER_1.color);
        drop.renderComponent.animView.gotoAndStop(playerShape.frame);
        LogicArcMove arcMove = drop.addComponent( new LogicArcMove()) as LogicArcMove;
        // Apex y sits heightArc above the smaller y of start and landing, raised 15 more per hero
        // index. Example: fakeHero.py 200, node.y 300 and heroId 2 give min(50, 150) = 50, then
        // 20.
        arcMove.maxY = MathFlash.min(fakeHero.py - this.heightArc, node.y - this.heightArc);
        arcMove.maxY += heroId * -15;
        arcMove.landX = node.x;
        arcMove.landY = node.y;
        arcMove.startX = drop.px;
        arcMove.startY = drop.py;
        // Later heroes ease more slowly: with the default, heroId 3 gives 0.017 - 0.0048 = 0.0122.
        arcMove.prctEase = this.prctEaseArcThrow-heroId*0.0016f;
        arcMove.callbackOnEnd = new Callback<GameEffect, Callback>(onLanded, drop,c);

        // The chain figure is hidden and its joint length set to 0 while a separate drop effect
        // makes the throw.
        fakeHero.renderComponent.animView.anim.visible = false;

        
        joint.dist = 0;
        LogicRotate.addToActor(drop);
        return drop;
    }


    void onLanded(GameEffect h, Callback c) {
        // The drop effect is destroyed before the caller's callback runs, and that callback may be
        // null.
        h.destroy();
        if (c != null)
        {
            c.call();
        }
    }


    public void flashHeroes() {
        for (int i = 0; i < allFakeHero.length; i++)
        {
            var fakehero = allFakeHero[i];
            // Flash starts are staggered by 50 per index: 0, 50, 100, 150.
            CallbackTimerEffect.addWaitCallbackToActor(this.actor, new Callback<GameEffect>(flashHero, fakehero), 50*i, true);
        }
    }

    public void flashHero(GameEffect h) {
        EffectFadeOut.addToActor(h, 5, 0xFFFFFF);
    }
}
