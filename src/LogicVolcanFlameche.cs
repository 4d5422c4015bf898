/*
 * Spawns one VolcanoFlameche ember each time its 2-long timer completes; all of the ember's setup
 * happens in the VolcanoFlameche constructor.
 */
using UnityEngine;

public class LogicVolcanFlameche : ActorComponent
{
    SimpleTimer simpleTimer = new SimpleTimer();
    private float angle = 45;
    private float rot;
    public bool hasMinimum;
    public float min;

    public LogicVolcanFlameche () {
        simpleTimer.waitMax = 2;
    }
    public override void update()
    {
        base.update();
        simpleTimer.update();
        if (!simpleTimer.isCompleted())
        {
            return;
        }
        // Reset before spawning so the next ember waits a full period.
        simpleTimer.reset();

        createRainDrop();
        rot += 1;
        angle = 45 + MyMath.mySin(rot) * 15;
    }

    private void createRainDrop()
    {
        VolcanoFlameche a = new VolcanoFlameche();
    }
}
