/*
 * Builds a vertical stack of tower floor actors for the boss and launches attacks timed against
 * the music. addFloor places each new floor 290 units further along negative y from startPos, so
 * getYOfLastFloor is the y where the next floor will go; the camera code reads that same value
 * from the boss's tower to follow the stack. clear pops and destroys every floor. beamGroupAttack
 * creates a beam group at the jukebox position plus a frame-based delay, with rotation offsets
 * rolled from the boss metaSpawn and seeded by the floor count.
 */
using Assets.src.com.jsb.effect;
using UnityEngine;

public class BossNewGameTower
{
    public BossNewGame bossNewGame;
    public VectorFlash<BossNewGameTowerPart> listTower = new VectorFlash<BossNewGameTowerPart>();
    public Point startPos = new Point();

    public BossNewGameTower(BossNewGame pBossNewGame)
    {
        bossNewGame = pBossNewGame;
    }

    /// <summary>
    /// Walks the floors from the last pushed to the first, adding 50 ms of delay per step: with
    /// three floors the newest bumps at once, the middle after 50 ms and the oldest after 100 ms.
    /// </summary>
    void bump()
    {
        for (int i = 0; i < listTower.length; i++)
        {
            BossNewGameTowerPart tower = listTower[listTower.length-1 - i];
            tower.bumpInXSecond(i * 50f);
        }
    }

    public void burstNewTowerAttack()
    {
    }

    /// <summary>
    /// Shockwave spawns with its warning skipped, aimed down, its timeline moved back by 100 and
    /// its outro set to 250.
    /// </summary>
    void shockwaveTowerAtack(int x, int y)
    {
        BombShockwaveGroup o = new BombShockwaveGroup();
        o.syncWithMusic(ModelSpawnEnum.BOMB_SHOCKWAVE_GROUP, bossNewGame);
        o.px = x;
        o.py = y;
        o.skipWarningTime();
        o.modelSide = ModelSideEnum.DOWN;
        o.metaSpawn.getTimeline().addTime(-100);
        o.metaSpawn.getTimeline().setOutro(250);
    }

    public void beamGroupAttack(int timeToStrikeInFrame)
    {
        BeamGroup beamGroup = new BeamGroup();


        // delta is used twice: as the offset from the current jukebox position at which the beam
        // group is created, and as its warning length.
        float delta = ModelSpawnEnum.frameToMs(timeToStrikeInFrame);
        MetaSpawn mc = MetaSpawn.createInTime(ModelSpawnEnum.BEAM_GROUP, bossNewGame.timeline.getJukeboxPosition() + delta);
        // Both rotation rolls use the floor count as the seed index, so with no floors the index
        // is 0.
        mc.metaParams.setNumberToParam(ModelParamEnum.ROTATION_OFFSET, MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, listTower.Length) * 360);
        beamGroup.initWithMetaspawn(mc);
        beamGroup.px = bossNewGame.px;
        beamGroup.py = bossNewGame.py;
        beamGroup.rotOffset = MyMath.randomFromMetaSpawn(bossNewGame.metaSpawn, listTower.Length) * 360;
        beamGroup.metaSpawn.getTimeline().addTime(-100);
        beamGroup.metaSpawn.getTimeline().setWarning(delta);
    }

    public void clear()
    {
        // Pops from the end until the list is empty, destroying each floor actor as it is removed.
        while (listTower.Length>0)
        {
            Actor popped = listTower.pop();
            popped.destroy();
        }
    }

    public void addFloor()
    {
        BossNewGameTowerPart part = createFloor();
        listTower.push(part);
    }

    BossNewGameTowerPart createFloor()
    {
        return new BossNewGameTowerPart()
        {
            px = startPos.x,
            py = getYOfLastFloor()
        };
    }

    /// <summary>
    /// With startPos.y = 0 and two floors this gives 0 - 2 * 290 = -580, which is where createFloor
    /// puts the third floor.
    /// </summary>
    public float getYOfLastFloor()
    {
        return startPos.y - listTower.Length * 290f;
    }

    /// <summary>
    /// Returns 1 when there are no floors and 0.75 once any floor exists; r is floored at 0.25.
    /// </summary>
    public float getZoomBasedOnFloor()
    {
        if (listTower.Length<=0)
        {
            return 1f;
        }

        float r = 0.75f;
        if (r < 0.25f)
        {
            r = 0.25f;
        }
        return r;
    }
}

/// <summary>
/// Floor actor that adds itself to the enemy manager when constructed and plays the tower floor
/// animation in the foreground fx layer.
/// </summary>
public class BossNewGameTowerPart : Actor
{
    public BossNewGameTowerPart()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
        renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.BOSS_NEWGAME_TOWER_FLOOR_ANIM);
    }

    public void bumpInXSecond(float ms)
    {
        // A delay of zero or less bumps immediately; otherwise a timer callback on this actor
        // calls bump after ms.
        if (ms<=0)
        {
            bump();
            return;
        }
        CallbackTimerEffect.addWaitCallFctToActor(this, bump, ms, true);
    }

    void bump()
    {
        // Kicks the floor back by (0, 50) and fades it with the given color over 30.
        EffectKickBack.addToActor(this, 0, 50);
        EffectFadeOut.addToActor(this, 30, Utils.rgbToUint(255, 32, 113));
    }
}
