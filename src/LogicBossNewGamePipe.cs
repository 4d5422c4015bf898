/*
 * Runs a boss's cannon phase. animToShoot picks a starting aim from the boss's seeded metaSpawn
 * draws and plays the idle-to-cannon animation. Each pipeShoot fires one moving spike along the
 * face rotation, schedules a trail of stationary spikes behind it and advances the aim by 30
 * degrees. endPipeShoot swings the view back toward 0. While any cannon animation plays, update
 * eases the actor toward logicMoveLeftRight.gotoPos and turns the view toward nextRotation. It
 * also pulls squares and heroes with LogicGotoEaseIn, plays the final cannon blast, and owns the
 * spikes, warning and circle effects that destroy releases.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicBossNewGamePipe : ActorComponent
{
    private BossNewGame bossNewGame;

    /// <summary>
    /// Stationary trail spikes made by createStaticSpike; destroyAllStaticSpikes pops and destroys
    /// them all.
    /// </summary>
    public VectorFlash<RoundSpikes> allSpikes = new VectorFlash<RoundSpikes>();
    private float stuffShooted;
    private LogicBossNewGameDestroySpikesBasedOnRipple logicBossNewGameDestroySpikesBasedOnRipple;
    /// <summary>
    /// Target angle in degrees for the view during cannon animations, and the base aim for the next
    /// shot.
    /// </summary>
    private float nextRotation = 50;
    /// <summary>
    /// Seeded draw index, so each cannon start gets its own but repeatable angle.
    /// </summary>
    private int numCanonStart;
    public LogicMoveLeftRight logicMoveLeftRight;
    public FxBossNewGameCircle fxPipeCircleRotate;
    /// <summary>
    /// Null while no hero pull is active; createHeroSuck builds it only when it is null.
    /// </summary>
    private VectorFlash<LogicGotoEaseIn> heroSucks;
    /// <summary>
    /// Running draw index for blast particles; each particle uses four draws.
    /// </summary>
    private int numParticle=0;
    private GameEffect fxWarning;

    public LogicBossNewGamePipe(BossNewGame pBossNewGame)
    {
        bossNewGame = pBossNewGame;
    }

    public override void  start()
    {
        base.start();
        // start must run before the move and shoot methods, which use these components; movement
        // stays off until startMovingLeftRight.
        logicBossNewGameDestroySpikesBasedOnRipple = actor.addComponent(new LogicBossNewGameDestroySpikesBasedOnRipple(this)) as LogicBossNewGameDestroySpikesBasedOnRipple;
        logicMoveLeftRight = actor.addComponent(new LogicMoveLeftRight()) as LogicMoveLeftRight;
        logicMoveLeftRight.enabled = false;
    }

    private GameEffect createWarning()
    {
        // Removes any earlier warning so only one exists; fxWarning is the only reference kept.
        destroyWarning();
        fxWarning = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.BOSS_NEWGAME_CANONWARNING, actor.px, actor.py);
        fxWarning.renderComponent.animView.isLooping = false;
        return fxWarning;
    }

    private void destroyWarning()
    {
        if (fxWarning == null)
            return;
        fxWarning.destroy();
        fxWarning = null;

    }

    public void animToShoot()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_IDLE_TO_CANON_ANIM);
        actor.renderComponent.animView.isLooping = false;
        squash();
        createWarning();
        enabled = true;
        // The draw is scaled to a 120 degree span centred on 0, so a draw of 0.25 gives -30 and
        // 0.5 gives 0.
        nextRotation = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, numCanonStart)*120- 60;
        numCanonStart++;
        // Clears the trail left by the previous volley before the new one starts.
        destroyAllStaticSpikes();
    }

    public void pipeShoot()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_ANIM);
        actor.renderComponent.animView.isLooping = false;
        faceToRotateMc.transform.forceUniform = true;
        // The face child points 90 degrees past nextRotation, and both shootRoundSpike and
        // kickBackOnShootBasedOnRotation read this value. So it must be set before they run. With
        // nextRotation 0 the shot goes along 90 degrees.
        faceToRotateMc.rotation = nextRotation+90;
        faceToRotateMc.gotoAndPlay(1);
        actor.renderComponent.animView.refresh();
        kickBackOnShootBasedOnRotation();
        enabled = true;
        shootRoundSpike();
        // Each shot turns the aim 30 degrees, wrapped into 0..359: 340 becomes 370, then 10.
        nextRotation += 30;
        if (nextRotation >= 360)
                nextRotation -= 360;
        // Zeroed after the shot; checkToRotate leaves the view alone during CANON_ANIM, so it
        // stays at 0 until the return animation.
        actor.renderComponent.animView.rotation = 0;
        actor.renderComponent.animView.refresh();

    }

    public void endPipeShoot()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_TO_IDLE_ANIM);
        actor.renderComponent.animView.isLooping = false;
        // nextRotation already moved 30 past the last shot, so this restores that shot's angle (10
        // gives -20, the same as 340). Resetting nextRotation to 0 then makes checkToRotate swing
        // the view home during CANON_TO_IDLE.
        actor.renderComponent.animView.rotation = nextRotation-30;
        actor.renderComponent.animView.refresh();
        nextRotation = 0;
    }

    private void shootRoundSpike()
    {

        RoundSpikes mSpikes = RoundSpikes.create();
        float rotationInDegree = faceToRotateMc.rotation;
        float myX = MyMath.myCos(rotationInDegree);
        float myY = MyMath.mySin(rotationInDegree);
        mSpikes.size = 75;
        // The spike starts from the movement target, not the kicked-back actor, and sits 145 units
        // out along the aim with a speed of 20 per step.
        mSpikes.px = logicMoveLeftRight.gotoPos.x;
        mSpikes.py = logicMoveLeftRight.gotoPos.y;
        mSpikes.physicComponent.vx = myX *20;
        mSpikes.physicComponent.vy = myY *20;
        mSpikes.px += myX * 145;
        mSpikes.py += myY * 145;
        stuffShooted++;
        float cx = 0;
        float cy = 0;
        int numFrameLater = 0;
        // Ten callbacks; for n = 1..10 a static spike appears after 5n frames at the point the
        // moving spike reaches after 5n steps at constant velocity. For n = 1 that is 100 units
        // ahead of the spawn; for n = 10 it is 1000.
        for (int i = 0; i < 10; i++)
        {
            numFrameLater = i + 1;
            cx = mSpikes.px + mSpikes.physicComponent.vx * 5 * numFrameLater;
            cy = mSpikes.py + mSpikes.physicComponent.vy * 5 * numFrameLater;
            CallbackWaitEffect.addWaitCallbackToActor(actor, new Callback<RoundSpikes, float, float>(createStaticSpike, mSpikes, cx, cy), numFrameLater * 5);
        }
    }

    private void createStaticSpike(RoundSpikes spike, float x, float y)
    {
        if (spike == null)
            return;
        // When the moving spike is gone, later trail points are skipped, so the trail ends where
        // the shot ended.
        if (spike.destroyed )
            return;
        RoundSpikes mSpikes = RoundSpikes.create();
        mSpikes.size = spike.size;
        mSpikes.px = x;
        mSpikes.py = y;
        mSpikes.physicComponent.vx = 0;
        mSpikes.physicComponent.vy = 0;
        // Static spikes go into the background container, behind the moving ones.
        mSpikes.renderComponent.animView.addChildOnNewParent(CameraFlashContainers.instance.backgroundVisual);
        allSpikes.push(mSpikes);
    }

    public void createRippleThatDestroySpikes()
    {
        logicBossNewGameDestroySpikesBasedOnRipple.createRipple();
        if (fxPipeCircleRotate != null)
            fxPipeCircleRotate.shakeOnRipples();
        // The ripple ends the shot sequence, so the cannon warning is removed here.
        destroyWarning();
    }


    public void stopFxCircleRotate()
    {
        if (fxPipeCircleRotate == null)
            return;
        fxPipeCircleRotate.stopToEnd();
        // The circle reference is dropped right after stopToEnd, so animCircleAroundTheWorld can
        // make a new one.
        destroyPipeCircleRotate();
    }


    //Suck in all enemies
    public void suckInAllEnemies()
    {
        VectorFlash<Actor> allSquare = new VectorFlash<Actor>();
        allSquare = GameScene.instance.enemyManager.appendAllInstanceOf(typeof (Square), allSquare);
        createEaseInOnArrayRandom(allSquare);
    }

    public void destroyAllSquare()
    {
        VectorFlash<Actor> allSquare = new VectorFlash<Actor>();
        allSquare = GameScene.instance.enemyManager.appendAllInstanceOf(typeof (Square), allSquare);
        animToDestroy(allSquare);
    }

    public void createEaseInOnArrayRandom (VectorFlash<Actor> actors)
    {
        for (int i = 0; i < actors.length; i++)
        {
            Actor actor = actors[i];
            LogicGotoEaseIn logicEaseIn = actor.addComponent(new LogicGotoEaseIn()) as LogicGotoEaseIn;
            // Each square gets a seeded speed bonus indexed by its list position, and it calls
            // onEatSquare when it arrives.
            logicEaseIn.speedV += MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, i) * 0.02f;
            logicEaseIn.callbackOnReach = new Callback(onEatSquare);
        }


    }

    public void animToDestroy (VectorFlash<Actor> actors)
    {
        for (int i = 0; i < actors.length; i++)
        {
            Actor actor = actors[i];
            Square square = actor  as Square;
            // Skips non-squares and squares already destroyed, so destroy runs at most once per
            // square.
            if (square == null)
                continue;
            if (square.destroyed)
                continue;
            square.createShowAppearFx();
            square.destroy();
        }
    }
    private void onEatSquare ()
    {
        // Each arriving square flashes the boss white and shakes this actor.
        EffectFadeOut.addToActorWithPrct(bossNewGame, 5, 0xffffff, 0.5f);
        EffectShake.addToActor(actor, 0, 5);
    }

    public void suckInAllHeroes ()
    {
        // Clearing the old pulls first sets heroSucks to null, which createHeroSuck needs before
        // it builds new ones.
        destroySucks();
        createHeroSuck();
    }

    public void addSuckSpeed()
    {

        if (heroSucks == null)
            return;
        for (int i = 0; i < heroSucks.length; i++)
        {
            LogicGotoEaseIn logicEaseIn = heroSucks[i];
            // Adds 0.04 per call to every active hero pull; it does nothing while no pull exists.
            logicEaseIn.speedV += 0.04f;
        }
    }

    private void destroySucks ()
    {
        if (heroSucks == null)
            return;
        for (int i = 0; i < heroSucks.length; i++)
        {
            LogicGotoEaseIn logicEaseIn = heroSucks[i];
            logicEaseIn.destroyAndRemoveFromActor();
        }
        // Reset to null so a later suckInAllHeroes can create pulls again.
        heroSucks = null;
    }

    private void createHeroSuck()
    {
        if (heroSucks != null)
            return;
        VectorFlash<Actor> allHeros = new VectorFlash<Actor>();
        allHeros = GameScene.instance.heroManager.appendAllInstanceOf(typeof (Hero), allHeros);

        heroSucks = new VectorFlash<LogicGotoEaseIn>();
        for (int i = 0; i < allHeros.length; i++)
        {
            Hero hero = allHeros[i] as Hero;
            // Enemy collision is switched off on each pulled hero and is not restored in this
            // file.
            hero.heroCollisionWithEnemy.enabled = false;
            hero.circleColComponentEnemy.enabled = false;
            LogicGotoEaseIn logicEaseIn = hero.addComponent(new LogicGotoEaseIn()) as LogicGotoEaseIn;
            heroSucks.push(logicEaseIn);
        }
    }

    public void playCanonToEndNotStory()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_CANON_TO_END_NOT_STORY);
        // The last checkpoint is brought in only once this animation ends.
        actor.renderComponent.animView.addEndCallback(new Callback(createLastCheckPoint));
        actor.renderComponent.animView.isLooping = false;
    }

    private void createLastCheckPoint()
    {
        ActorNormalLevelLogic actorNormalLevelLogic = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        actorNormalLevelLogic.logicEndLevel.bringLastCheckPoint(bossNewGame);
    }

    public void playCanonToEnd()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_CANON_TO_END_ANIM);
        // The blast fires on frame 675 and level exit on the final frame, both tied to the
        // animation timeline.
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(createCanonBlast), 675);
        actor.renderComponent.animView.addCallbackOnFrame(new Callback(HandleCannonAnimEnd), actor.renderComponent.animView.anim.totalFrames);
        actor.renderComponent.animView.isLooping = false;
        // Hero figures 2 to 4 in the animation show only for active players.
        hero2Mc.visible = isPlayerPlaying(2);
        hero3Mc.visible = isPlayerPlaying(3);
        hero4Mc.visible = isPlayerPlaying(4);

    }

    bool isPlayerPlaying(int i)
    {
        return PlayerManager.instance.isPlayerActive(i);
    }

    public void createCanonBlast()
    {
        float startY = 212;
        // 25 rounds of three particles make 75 in all. Forces run from 1 to 27 before scaling, at
        // 197, 212 and 227 degrees.
        for (int i = 0; i < 25; i++)
        {
            createParticule((i+1),startY - 15);
            createParticule((i+2),startY);
            createParticule((i+3),startY + 15);
        }
        EffectShake.addToActor(CameraFlash.mainCamera, 10, 10);
        JukeBox.fadeAllMusicToDestroy(100);
        JukeBox.playSoundLoop(ModelSoundEnum.ID_SFX_CANNON_FIRE, actor, false);

        // The camera switches to its cannon-end framing after the shake, music fade and sound.
        bossNewGame.camBossNewGame.setCamForCannonEnd();
    }

    void HandleCannonAnimEnd()
    {
        ActorNormalLevelLogic actorNormalLevelLogic = GameScene.instance.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        actorNormalLevelLogic.logicEndLevel.getOutOfGamePlay();
        // The achievement unlocks right after gameplay is left at the animation's end.
        AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_1);
    }



    private GameEffect createParticule(float force, float rotationParticule)
    {
        // Four seeded draws per particle keep the blast the same on every run.
        float myX = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, numParticle++);
        float myY = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, numParticle++);
        float vx = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, numParticle++);
        float vy = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, numParticle++);
        float addX = 276;
        float addY = 121;
        // Force is doubled and then raised by 1: 1 becomes 3, and 27 becomes 55.
        force *= 2;
        // The spawn point is jittered around a fixed offset of (276, 121) from the actor.
        GameEffect mGameEffect = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.ENEMY_SQUARE_ANIM, actor.px + myX * 20 - 10 + addX, actor.py + myY * 20 - 10 + addY);
        mGameEffect.physicComponent = PhysicComponent.addToActor(mGameEffect);
        force += 1;
        mGameEffect.physicComponent.vx = MyMath.myCos(rotationParticule) * force;
        mGameEffect.physicComponent.vy = MyMath.mySin(rotationParticule) * force;
        // The random part is vx*force minus force/2, so a draw of 0.5 adds nothing; other draws
        // spread the particle around its angle.
        mGameEffect.physicComponent.vx += vx * force - force * 0.5f;  
        mGameEffect.physicComponent.vy += vy * force - force * 0.5f;  
        // Each particle starts 120 units out along its angle.
        mGameEffect.px += MyMath.myCos(rotationParticule) * 120;
        mGameEffect.py += MyMath.mySin(rotationParticule) * 120;
        LogicSlowDownFadeOut logicSlowDownFadeOut = LogicSlowDownFadeOut.addToActor(mGameEffect);
        logicSlowDownFadeOut.ease.x = 0.9f;
        logicSlowDownFadeOut.ease.y = 0.9f;
        // Scale starts at 2 and eases to 0 at 0.05, then the particle destroys itself.
        EffectScaleBackTo1 mEffectScaleBackTo1 = EffectScaleBackTo1.addToActor(mGameEffect, 2, 2);
        mEffectScaleBackTo1.ease = 0.05f;
        mEffectScaleBackTo1.scaleGotoX = 0;
        mEffectScaleBackTo1.scaleGotoY = 0;
        mEffectScaleBackTo1.destroyActorOnEnd = true;
        return mGameEffect;
    }

    public void playEndMushroom ()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_END_MUSHROOM_ANIM);
        actor.renderComponent.animView.isLooping = false;
        actor.renderComponent.animView.rotation = 0;
    }

    public void destroyAllStaticSpikes()
    {
        while (allSpikes.Length > 0)
        {
            RoundSpikes mSpikes = allSpikes.pop();
            mSpikes.destroy();
        }
        // The enemy-manager sweep also removes spikes not held in allSpikes, such as moving shots.
        MainGame.instance.gameSceneManager.gameScene.enemyManager.destroyAll(typeof (RoundSpikes));
    }
    public override void destroy()
    {
        base.destroy();
        destroyAllStaticSpikes();

        // The guard skips this when the ripple component is already destroyed.
        if(!logicBossNewGameDestroySpikesBasedOnRipple.destroyed)
        logicBossNewGameDestroySpikesBasedOnRipple.destroyAndRemoveFromActor();

        destroyPipeCircleRotate();
        destroyWarning();
    }

    private void destroyPipeCircleRotate()
    {
        if (fxPipeCircleRotate == null)
            return;
        fxPipeCircleRotate.destroy();
        fxPipeCircleRotate = null;
    }


    private void kickBackOnShootBasedOnRotation()
    {
        float rotationInDegree = faceToRotateMc.rotation;
        float myX = MyMath.myCos(rotationInDegree);
        float myY = MyMath.mySin(rotationInDegree);
        // Pushes the actor 25 units against the aim; checkToPlaceAtCenter then eases it back.
        actor.px += myX * -25;
        actor.py += myY * -25;
    }

    //UPDATE
    public override void update()
    {
        base.update();
        checkToPlaceAtCenter();
        checkToRotate();
    }

    public void startMovingLeftRight()
    {
        logicMoveLeftRight.enabled = true;
    }

    public void stopMovingLeftRight()
    {
        logicMoveLeftRight.enabled = false;
    }

    public void animCircleAroundTheWorld()
    {
        // Only one circle effect exists at a time.
        if (fxPipeCircleRotate != null)
            return;

        fxPipeCircleRotate = new FxBossNewGameCircle();
    }

    public void animCircleAroundTheWorldIntro()
    {
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.EMPTY);
        actor.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_POINT_IN_ANIM);
        destroyPipeCircleRotate();
    }


    private void checkToPlaceAtCenter()
    {
        if (!isCanonAnim())
            return;
        // Closes 10% of the gap each update: a gap of 100 becomes 90, then 81.
        actor.px += (logicMoveLeftRight.gotoPos.x - actor.px) * 0.1f;
        actor.py += (logicMoveLeftRight.gotoPos.y - actor.py) * 0.1f;


    }

    private bool isCanonAnim()
    {
        if(actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_TO_IDLE_ANIM))
            return true;
        if(actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_ANIM))
            return true;
        if(actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_IDLE_TO_CANON_ANIM))
            return true;
        return false;
    }


    private void checkToRotate()
    {

        if (!isCanonAnim())
            return;


        // No turning during the shot itself, or during the first 16 frames of idle-to-cannon.
        if(actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_CANON_ANIM))
            return;
        if(actor.renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.BOSS_NEWGAME_PART4_IDLE_TO_CANON_ANIM) && actor.renderComponent.animView.getCurrentFrame()<16)
                return;
        
        // Homes the view toward nextRotation with factor 0.1, and the warning effect copies that
        // rotation.
        actor.renderComponent.animView.rotation = Utils.GetHomingAngle2(actor.renderComponent.animView.rotation, nextRotation, 0.1f);
        if (fxWarning != null)
            fxWarning.renderComponent.animView.rotation = actor.renderComponent.animView.rotation;
    }

    private void squash()
    {
        EffectBlinking.addToActor(actor, 10, 0xffffff);
        var mEffectSquashUI = EffectSquashUI.addToActorWithSpecificDisplayObj(actor,actor.renderComponent.animView.anim);
        mEffectSquashUI.xScaleMax = 0.1f;
        mEffectSquashUI.yScaleMax = -0.1f;
        mEffectSquashUI.speedRot = 60;
        mEffectSquashUI.numRevolution = 2;

    }


    #region Accessors
    /// <summary>
    /// These children are looked up by name on every access, in the current animation.
    /// </summary>
    public MovieClip faceMc { get{ return (MovieClip)actor.renderComponent.animView.anim.getChildByName("faceMc");}}

    public MovieClip faceToRotateMc { get { return (MovieClip)faceMc.getChildByName("faceToRotateMc"); } }
    public MovieClip hero2Mc { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("hero2Mc"); } }
    public MovieClip hero3Mc { get { return (MovieClip)actor.renderComponent.animView.anim.getChildByName("hero3Mc"); } }
    public DisplayObject hero4Mc { get { return actor.renderComponent.animView.anim.getChildByName("hero4Mc"); } }
    #endregion
}
