/*
 * Runs a mid-boss at the camera start position that sends checker square walls out in four
 * directions and reacts to scripted messages. On start it pops in scale, flashes white, kicks the
 * camera and spawns the first set of walls. Each "beat" message swaps between two beat animations
 * with the same pop and flash, then makes every live tracked wall take an immediate step through
 * iterateQuick. Other messages spawn another set of walls, switch to the turn or exit animation,
 * or destroy every tracked wall.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxPlescoMidBoss : Spawn
{

    /// <summary>
    /// These walls are stepped on each beat and emptied by deleteAll. Walls from
    /// createSquareDirection3 are not added, so they advance only on their own timer.
    /// </summary>
    public VectorFlash<FxPlescoCheckerSquareWall> allWalls = new VectorFlash<FxPlescoCheckerSquareWall>();
    public FxPlescoMidBoss()
        : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);

        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_MIDBOSS_PLESCO_UNLOCKED_2_ANIM);
        // Set to non-looping, so each animation passed to setAnim plays once.
        renderComponent.animView.isLooping = false;

    }

    override public void start()
    {
        base.start();
        EffectScaleBackTo1.addToActor(this, 1.5f, 1.5f);
        EffectFadeOut.addToActorWithPrct(this, 5, (uint)ColorsFlash.white, 0.5f);
        CameraFlash.mainCamera.kickback(90, 10);
        createSquareWall1();
    }
    override public void setRandomPos()
    {
        px = CameraFlash.mainCamera.startingPos.x;
        py = CameraFlash.mainCamera.startingPos.y;
    }




    ModelFlashAnimation getNextBeatAnim()
    {
        // Alternates between the two beat animations; from any other animation, such as turns or
        // out, it returns the first one.
        if (renderComponent.animView.modelAnim.isEquals(ModelFlashAnimationEnum.ENEMY_MIDBOSS_PLESCO_UNLOCKED_1_ANIM) == true)
        {
            return ModelFlashAnimationEnum.ENEMY_MIDBOSS_PLESCO_UNLOCKED_2_ANIM;
        }
        return ModelFlashAnimationEnum.ENEMY_MIDBOSS_PLESCO_UNLOCKED_1_ANIM;
    }

    public override void receiveMessage(string str)
    {
        switch (str)
        {
            case "beat":
                nextBeatAnim();
                iterateAllWall();
                break;
            case "squares1":
                createSquareWall1();
                break;
            case "squares2":
                createSquareWall2();
                break;
            case "squares3":
                createSquareWall3();
                break;
            case "turns":
                turnAnim();
                break;
            case "out":
                outAnim();
                break;
            case "deleteAll":
                deleteAll();
                break;
        }

    }

    void turnAnim()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_MIDBOSS_PLESCO_UNLOCKED_TURNS_ANIM);
    }

    void outAnim()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_MIDBOSS_PLESCO_UNLOCKED_OUT_ANIM);
    }
    void deleteAll()
    {
        // Popping until the list is empty destroys every tracked wall, so later beats have nothing
        // to step.
        while (allWalls.Length > 0)
        {
            var f = allWalls.pop();
            f.destroy();
        }
    }

    public void iterateAllWall()
    {
        for (int i = 0; i < allWalls.length; i++)
        {
            var w = allWalls[i];
            // Walls destroy themselves after leaving the screen but stay in the list, so destroyed
            // ones are skipped.
            if (w.destroyed == false)
            {
                w.iterateQuick();
            }
        }
    }


    void createSquareWall1()
    {
        createSquareDirection(ModelSideEnum.LEFT);
        createSquareDirection(ModelSideEnum.RIGHT);
        createSquareDirection(ModelSideEnum.UP);
        createSquareDirection(ModelSideEnum.DOWN);
    }

    void createSquareWall2()
    {
        createSquareDirection2(ModelSideEnum.LEFT);
        createSquareDirection2(ModelSideEnum.RIGHT);
        createSquareDirection2(ModelSideEnum.UP);
        createSquareDirection2(ModelSideEnum.DOWN);
    }

    void createSquareWall3()
    {
        createSquareDirection3(ModelSideEnum.LEFT);
        createSquareDirection3(ModelSideEnum.RIGHT);
        createSquareDirection3(ModelSideEnum.UP);
        createSquareDirection3(ModelSideEnum.DOWN);
    }
    void createSquareDirection(ModelSide side)
    {
        var f = FxPlescoCheckerSquareWall.create();
        // A warning of 0 starts the wall at the current jukebox position.
        float typeWarning = 0;
        float typeOutro = 467;
        var meta = MetaSpawn.createInTime(ModelSpawnEnum.FX_PLESCO_CHECKER_WALL, timeline.getJukeboxPosition()+typeWarning);
        meta.getTimeline().setWarning(typeWarning);
        meta.getTimeline().setOutro(typeOutro);

        f.initWithMetaspawn(meta);
        // These assignments come after initWithMetaspawn and replace the side, size, delay and
        // position it derived from meta params.
        f.modelSide = side;
        f.size = 40;
        f.delay = 2000;
        f.px = px;
        f.py = py;
        // Starts the wall 4*40 = 160 out from the boss with numSquare 4, so its first row on start
        // is 9 squares wide. The 2000 delay applies only when beats do not step the wall first.
        f.iterateNoCreate(4);
        allWalls.push(f);
    }

    void createSquareDirection2(ModelSide side)
    {
        var f = FxPlescoCheckerSquareWall.create();
        float typeWarning = 0;
        float typeOutro = 467;
        var meta = MetaSpawn.createInTime(ModelSpawnEnum.FX_PLESCO_CHECKER_WALL, timeline.getJukeboxPosition()+typeWarning);
        meta.getTimeline().setWarning(typeWarning);
        meta.getTimeline().setOutro(typeOutro);
        f.initWithMetaspawn(meta);
        f.modelSide = side;
        f.size = 40;
        f.delay = 2000;
        // The steps run before px and py are set, so this wall starts at the boss position but
        // with numSquare 3, giving a 7-square first row.
        f.iterateNoCreate(3);
        f.px = px;
        f.py = py;
        allWalls.push(f);
    }

    void createSquareDirection3(ModelSide side)
    {
        var f = FxPlescoCheckerSquareWall.create();
        float typeWarning = 0;
        float typeOutro = 0;
        var meta = MetaSpawn.createInTime(ModelSpawnEnum.FX_PLESCO_CHECKER_WALL, timeline.getJukeboxPosition()+typeWarning);
        meta.getTimeline().setWarning(typeWarning);
        meta.getTimeline().setOutro(typeOutro);
        f.initWithMetaspawn(meta);
        f.modelSide = side;
        // A small, fast variant: size 20, delay 10 and zero outro. Eight silent steps put it 160
        // out with numSquare 8.
        f.size = 20;
        f.delay = 10;
        f.px = px;
        f.py = py;
        f.iterateNoCreate(8);
    }

    void nextBeatAnim()
    {
        renderComponent.setAnim(getNextBeatAnim());
        EffectScaleBackTo1.addToActor(this, 1.25f, 1.25f);
        EffectFadeOut.addToActorWithPrct(this, 5, (uint)ColorsFlash.white, 0.5f);
        CameraFlash.mainCamera.kickback(90, 10);
    }
    static public FxPlescoMidBoss create()
    {
        FxPlescoMidBoss f = new FxPlescoMidBoss();
        return f;
    }
}
