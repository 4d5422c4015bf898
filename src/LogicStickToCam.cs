/// <summary>
/// Pins the actor to the main camera at the offset held in pos, taking out the camera's current
/// shake and kickback displacement so the actor does not jitter with them.
/// </summary>
public class LogicStickToCam : ActorComponent
{
    public Point pos = new Point();

    public Point temp = new Point();

    public LogicStickToCam()
    {
    }

    public override void update()
    {
        base.update();
        // temp is filled in place and handed back, so no new Point is made on each update.
        temp = getPosWithoutShake(temp);
        actor.px = pos.x + temp.x;
        actor.py = pos.y + temp.y;
        actor.refresh();
    }

    public static Point getPosWithoutShake(Point p)
    {
        p.x = CameraFlash.mainCamera.px;
        p.y = CameraFlash.mainCamera.py;
        // Every EffectShake and EffectKickBack component on the camera is subtracted, so stacked
        // effects cancel in total.
        for (int i = 0; i < CameraFlash.mainCamera.components.length; i++)
        {
            EffectShake effShake = CameraFlash.mainCamera.components[i] as EffectShake;
            EffectKickBack effKick = CameraFlash.mainCamera.components[i] as EffectKickBack;
            if (null != effShake)
            {
                p.x -= effShake.shakeAppliedX;
                p.y -= effShake.shakeAppliedY;
            }
            if (null != effKick)
            {
                p.x -= effKick.kickbackAppliedX;
                p.y -= effKick.kickbackAppliedY;
            }
        }
        return p;
    }
}
