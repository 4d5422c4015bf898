/*
 * Switches the boss music's loop window as the fight moves on. It creates a LogicLoopMusic only
 * once the level's ActorNormalLevelLogic exists. Each update then moves from LOOP_1 to LOOP_2 when
 * the background finishes phase 1, and to LOOP_3 when it finishes phase 2. Once the boss is dead
 * while LOOP_3 is active, it disables looping. The loop only ever moves forward.
 */
using System;

class LogicFinalBoss2LoopMusic : ActorComponent
{
    private BossFinal2 bossFinal2;
    private LogicLoopMusic loopMusic;
    private Point crntLoop;


    /// <summary>
    /// Each point holds a loop's start in x and its end in y, which setLoop copies into the loop
    /// component's startLoop and endLoop.
    /// </summary>
    private Point LOOP_1 = new Point(105634, 114357);
    private Point LOOP_2 = new Point(124529, 128915);
    private Point LOOP_3 = new Point(145743 , 163213);

    public LogicFinalBoss2LoopMusic(BossFinal2 bossFinal2)
    {
        this.bossFinal2 = bossFinal2;
        crntLoop = LOOP_1;
    }

    public override void start()
    {
        base.start();
    }

    public override void update()
    {
        base.update();
        checkToInit();
        checkToUpdateLoops();
    }

    private void checkToUpdateLoops()
    {
        if (!isInit())
        {
            return;
        }
        // These checks run in this order, so if both phases are already finished, a single update
        // goes from LOOP_1 straight to LOOP_3.
        checkToSwapToLoop2();
        checkToSwapToLoop3();
        checkToSwapToLoopEnd();
    }

    private void checkToSwapToLoopEnd()
    {
        if (crntLoop != LOOP_3)
        {
            return;
        }
        if (!bossFinal2.logicCollision.isDead())
        {
            return;
        }
        loopMusic.enabled = false;
    }

    private void checkToSwapToLoop2()
    {
        if (crntLoop != LOOP_1)
        {
            return;
        }
        if (!bossFinal2.logicBackground.hasFinishedPhase1())
        {
            return;
        }

        crntLoop = LOOP_2;

        setLoop(crntLoop);
    }
    private void checkToSwapToLoop3()
    {
        if (crntLoop != LOOP_2)
        {
            return;
        }
        if (!bossFinal2.logicBackground.hasFinishedPhase2())
        {
            return;
        }

        crntLoop = LOOP_3;

        setLoop(crntLoop);
    }

    private void checkToInit()
    {
        if (isInit())
        {
            return;
        }

        ActorNormalLevelLogic logicSpawn = MainGame.instance.gameSceneManager.gameScene.logicManager.getFirst(typeof(ActorNormalLevelLogic)) as ActorNormalLevelLogic;
        if (logicSpawn == null)
        {
            return;
        }

        // Created with the current loop, so it starts on LOOP_1; until this point every swap check
        // returns early.
        loopMusic = new LogicLoopMusic(logicSpawn.logicEnemyCreator , crntLoop.x, crntLoop.y );
        bossFinal2.addComponent(loopMusic);
    }

    private void setLoop(Point pLoop)
    {
        if (!isInit())
        {
            return;
        }

        loopMusic.startLoop = pLoop.x;
        loopMusic.endLoop = pLoop.y;
    }

    private Boolean isInit()
    {
        return loopMusic != null;
    }
}
