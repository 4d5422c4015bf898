/// <summary>
/// Runs a boss head driven by underscore-separated music messages: the first word picks the action
/// and the remaining words are its arguments. Building it registers it with the enemy manager,
/// removes Boss1 and Boss1Spin enemies and one older head of this type, and parks it at the
/// camera's starting point with gravity off. Actions change the face frame, move and rescale the
/// head, and spawn beams, a rotating lazer, square particles, explosions and shockwave bars, mostly
/// timed through TimerBasedOnMusic. JumpBackToIdle replaces the head with a Boss1 carrying its
/// name. Random values come from the metaSpawn, indexed by running counters.
/// </summary>
public class Boss1HeadEldemex : Spawn
{

    Boss1Lazer lazer;
    int particleCreated = 0;
    int explosionNum = 0;
    public Boss1HeadEldemex()
    {
        GameScene.instance.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_1_HEADONLY_ANIM);
        // Frame 1 is the opening face. Eldemex, UpRecover and BumpBottom later switch it to frames
        // 60, 10 and 40.
        faceMc.gotoAndStop(1);
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1));
        GameScene.instance.enemyManager.destroyAll(typeof(Boss1Spin));
        setRandomPos();
        physicComponent = PhysicBasedOnTimeline.addToActorTimeline( this);
        physicComponent.gravX = 0;
        physicComponent.gravY = 0;
        // This runs after the head has been added to the enemy manager, so the new head counts
        // among the instances found.
        destroyOtherBoss1();
    }
    public override void setRandomPos()
    {
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.startingPos.y;
    }
    public static void destroyOtherBoss1()
    {
        VectorFlash<Actor> allBoss = GameScene.instance.enemyManager.appendAllInstanceOf( typeof(Boss1HeadEldemex), new VectorFlash<Actor>() );
        // When two or more heads exist, only the first one in the returned list is destroyed. Each
        // call removes at most one.
        if (allBoss.Length > 1)
        {
            Boss1HeadEldemex selected = allBoss[0] as Boss1HeadEldemex;
            selected.destroy();
        }
    }
    void headBang() {
        EffectFadeOut e = EffectFadeOut.addToActor(this, 5, 0xffffff);
        e.prct = 0.5f;
        EffectFlashColor e2 = EffectFlashColor.create( 0xffffff , 5);
        e2.prct = 0.25f;

    }
    /// <summary>
    /// Flips after every UpRecover and DownShoot, so those actions alternate sides. While true, the
    /// head tilts +30, kicks +60 in x, fires the DownShoot beam at 0 degrees and sprays particles
    /// toward 180.
    /// </summary>
    bool shootLeft = true;
    public override void update()
    {
        base.update();


        // While a lazer is live, the head copies its rotation and holds it 20 units above the
        // head. The reference is dropped once the lazer reports it is destroyed.
        if (lazer != null)
        {
            renderComponent.animView.rotation = lazer.renderComponent.animView.rotation;
            lazer.px = px;
            lazer.py = py - 20;
            if (lazer.destroyed) { lazer = null; }

        }
    }
    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        // For example, "Goto_100_200" splits into Goto, 100 and 200. shift removes the action
        // word, so cmd[0] and cmd[1] then hold the arguments.
        VectorFlash<string> cmd = FlashUtils.mySplit( str, "_");

        switch (cmd.shift())
        {
            case "Eldemex":
                faceMc.gotoAndStop(60);
                break;
            case "HeadBang":
                headBang();
                break;
            case "Up":
                // Each Up raises the head by 50 and grows it by 0.25. The shake scales with the
                // new size, so scale 1.25 shakes by 6.25.
                py -= 50;
                float scale = renderComponent.animView.scaleX + 0.25f;
                renderComponent.animView.setScale(scale);
                EffectShake.addToActor(this, 0, 5*scale);
                break;
            case "UpRecover":
                py -= 50;
                faceMc.gotoAndStop(10);
                EffectKickBack.addToActor(this, shootLeft ? 60 : -60, 0);
                renderComponent.animView.rotation = 30 * (shootLeft ? 1 : -1);
                shootLeft = !shootLeft;
                break;
            case "Lazer":
                // The lazer follows this head's timeline; update then keeps it placed and reads
                // back its rotation.
                lazer = new Boss1Lazer();
                lazer.syncWithMusic(ModelSpawnEnum.BOSS_1_LAZER_ANIM, this);
                lazer.px = px;
                lazer.py = py-20;
                break;
            case "Rainbow":
                // Ten beams at 0, -18, ... -162 degrees, spaced 100 apart on the music timer, fan
                // across half a turn.
                for (int i = 0; i < 10; i++)
                {
                    TimerBasedOnMusic.addWaitCallbackToActor(this, new Callback<int> (shootBeamAt2, -i*18) , i * 100);
                }
                break;
            case "DownShoot":
                int force = 8;
                if (cmd.Length > 0)
                {
                    force = FlashUtils.myParseInt(cmd[0]);
                    force = 15;
                }
                physicComponent.vy = force;
                py -= 15;
                Beam b = new Beam();
                b.syncWithMusic(ModelSpawnEnum.BEAM_ON_CAMEDGE, this);
                b.skipWarningTime();
                // As in shootBeamAt, the beam skips its warning phase and its timeline is shifted
                // by -200.
                b.metaSpawn.getTimeline().addTime(-200);
                if (shootLeft)
                {
                    b.angle = 0;
                }
                if (!shootLeft)
                {
                    b.angle = 180;
                }
                b.px = px ;
                b.py = py ;
                b.renderComponent.animView.scaleY = 2;
                b.radius = 30;
                b.refresh();
                EffectFadeOut.addToActor(b, 30, 0xffffff);
                // Shrinks by 0.25 per DownShoot but never below 1, undoing Up's growth; for
                // example, 1.5 becomes 1.25.
                float scaleX =renderComponent.animView.scaleX  - 0.25f;
                scaleX = MathFlash.max(scaleX, 1);
                renderComponent.animView.setScale(scaleX);
                renderComponent.animView.rotation = 30 * (shootLeft ? 1 : -1);
                EffectFadeOut e = EffectFadeOut.addToActor(this, 5, 0xffffff);
                e.prct = 0.5f;
                // The square count is the metaSpawn value at index 0 times 8, plus 7; a value of
                // 0.5 gives 11. The squares spray away from the side the beam faces.
                spreadParticles( 0 , 0, shootLeft ? 180:0, (int)(MyMath.randomFromMetaSpawn(metaSpawn, 0)*8+7));
                shootLeft = !shootLeft;
                break;
            case "BumpBottom":
                // Queues 50 explosion calls, two at each step of 50 from 0 to 1200.
                for (int i = 0; i < 25; i++)
                {
                    TimerBasedOnMusic.addWaitCallFctToActor(this, explosion , 50*i);
                    TimerBasedOnMusic.addWaitCallFctToActor(this, explosion  , 50*i);
                }
                faceMc.gotoAndStop(40);
                // Shockwaves start from the camera's x on the bottom edge of its view and run both
                // ways.
                int pointX = (int)(CameraFlash.mainCamera.px);
                int pointY = (int)(CameraFlash.mainCamera.boundsFOV.bottom);
                shockwaveLeft(  pointX,  pointY);
                shockwaveRight(  pointX ,  pointY);
                physicComponent.vx = 0;
                physicComponent.vy = 0;
                EffectKickBackElastic.addToActor(CameraFlash.mainCamera, 0, 40, 10);
                EffectShake.addToActor(this, 30,30);
                break;
            case "Shake":
                EffectShakeConstant e3 = EffectShakeConstant .addToActorConstant( this, 30 , 0);
                // The constant shake is removed 500 later on the music timer.
                TimerBasedOnMusic.addWaitCallFctToActor(this, e3.destroyAndRemoveFromActor, 500);
                break;
            case "JumpBackToIdle":
                // The head is destroyed first. The new Boss1 then takes its name, so later
                // messages sent to that name reach it.
                destroy();
                Boss1 boss1 = new Boss1();
                boss1.receiveMessage("QuickShootArm");
                boss1.name = name;
                boss1.logicListen.name = name;
                break;
            case "Goto":
                // Goto coordinates are relative to the top-left of the camera view. Goto_100_200
                // with the view's left at 500 and top at 300 moves the head to 600, 500. With
                // fewer than two arguments, the head stays put.
                if (cmd.Length >= 2)
                {
                    px = FlashUtils.myParseFloat(cmd[0]);
                    py = FlashUtils.myParseFloat(cmd[1]);
                    px += CameraFlash.mainCamera.boundsFOV.left;
                    py += CameraFlash.mainCamera.boundsFOV.top;
                }
                break;

        }

    }

    /// <summary>
    /// Rainbow queues this through Callback&lt;int&gt;; it discards the Beam that shootBeamAt
    /// returns.
    /// </summary>
    private void shootBeamAt2(int angle)
    {
        shootBeamAt(angle);
    }
    /// <summary>
    /// Fires a beam of radius 15 from the head's position at the given angle, with the warning
    /// skipped and the timeline shifted by -200.
    /// </summary>
    private Beam shootBeamAt(int angle)
    {
        Beam b = new Beam();
        b.syncWithMusic(ModelSpawnEnum.BEAM_ON_CAMEDGE, this);
        b.skipWarningTime();
        b.metaSpawn.getTimeline().addTime(-200);
        b.px = px;
        b.py = py ;
        b.angle = angle;
        b.radius = 15;
        b.angle = angle;
        b.refresh();
        return b;
    }

    /// <summary>
    /// Queues bars 50 apart on the music timer, each 100 further left and 50 higher than the last.
    /// The loop stops after placing the first bar at or beyond 100 left of the view edge. From x
    /// 640 with the left edge at 0, it places 9 bars: 640, 540, ..., -60, -160.
    /// </summary>
    private void shockwaveLeft(int x, int y)
    {
        int numTime = 0;
        bool noMore = true;
        while (noMore)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int, int>(shockwaveBar, x, y), numTime );
            noMore = x > CameraFlash.mainCamera.boundsFOV.left - 100;
            x -= 100;
            y -= 50;
            numTime += 50;
        }

    }
    /// <summary>
    /// This mirrors shockwaveLeft toward the right edge. The bars also climb 50 per step.
    /// </summary>
    private void shockwaveRight(int x, int y)
    {
        int numTime = 0;
        bool noMore = true;
        while (noMore)
        {
            TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback<int, int>(shockwaveBar, x, y), numTime);
            noMore = x < CameraFlash.mainCamera.boundsFOV.right + 100;
            x += 100;
            y -= 50;
            numTime += 50;
        }
    }
    /// <summary>
    /// Each bar is pinned to the bottom side, skips its warning and shifts its timeline by -100.
    /// </summary>
    void shockwaveBar(int x, int y)
    {
        BombShockwavePart c = new BombShockwavePart();
        c.syncWithMusic(ModelSpawnEnum.BOMB_SHOCKWAVE, this);
        c.logicSides.setOnBottom();
        c.px = x;
        c.py = y;
        c.skipWarningTime();
        c.metaSpawn.getTimeline().addTime(-100);
    }

    void explosion()
    {
        RenderComponent r = RenderComponent.addToActorAndRemoveOnEnd(this, CameraFlashContainers.instance.enemyVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.HERO_DASH_ANIM);
        // Each explosion uses its own four metaSpawn indices: explosion n reads 4n to 4n+3.
        int k = explosionNum++ * 4;
        // A coin flip on the second value picks a side at plus or minus 100, and the first value
        // adds a spread of -50 to 50. For example, values 0.3 and 0.7 give 30 - 50 + 100 = 80.
        r.xVisualOffset = MyMath.randomFromMetaSpawn(metaSpawn, k) * 100 - 50 + (MyMath.randomFromMetaSpawn(metaSpawn, k + 1) < 0.5 ? -100 : 100);
        r.yVisualOffset = MyMath.randomFromMetaSpawn(metaSpawn, k + 2) * 100 - 50 + (MyMath.randomFromMetaSpawn(metaSpawn, k + 3) < 0.5 ? -100 : 100);
        r.animView.fps = 30;
    }


    void spreadParticles(int x, int y, int angle, int n)
    {
        for (int i = 0; i < n; i++)
        {
            // Square i reads indices i to i+3, so neighbouring squares overlap in three of their
            // indices. Speed is value * 30 + 15, so 0.5 gives 30.
            int speed = (int)(MyMath.randomFromMetaSpawn(metaSpawn, 3 + particleCreated) * 30 + 15);
            // angle2 and angle3 go to createSquare as x and y offsets, and angle4 as the
            // direction. Each is its input plus value * 30 - 15, so a value of 0.5 leaves the
            // input unchanged.
            int angle2 = (int)(x + MyMath.randomFromMetaSpawn(metaSpawn, particleCreated) * 30 - 15);
            int angle3 = (int)(y + MyMath.randomFromMetaSpawn(metaSpawn, 1 + particleCreated) * 30 - 15);
            int angle4 = (int)(angle + MyMath.randomFromMetaSpawn(metaSpawn, 2 + particleCreated) * 30 - 15);
            createSquare(angle2,  angle3, angle4 , speed);
            particleCreated++;
        }
        EffectFlashColor e2 = EffectFlashColor.create(0xffffff, 3);
        e2.prct = 0.25f;
    }
    Square createSquare(int x, int y , int angle, int speed)
    {
        Square s = Square.create();
        s.px = px +x;
        s.py = py+y;
        s.physicComponent.vx = MyMath.myCos (angle) * speed;
        s.physicComponent.vy = MyMath.mySin(angle) * speed; ;
        s.prctChanceToAim = 0;
        return s;
    }

    /// <summary>
    /// The child is looked up by name in the current animation on each access. The cast throws if
    /// that child is not a MovieClip.
    /// </summary>
    public MovieClip faceMc
    {
        get{
            return (MovieClip)renderComponent.animView.anim.getChildByName("faceMc");
        }
    }

    public static Boss1HeadEldemex create() {
        Boss1HeadEldemex b = new Boss1HeadEldemex();
        return b;
    }

}
