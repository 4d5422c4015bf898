/// <summary>
/// Each update, moves the owning actor onto a display object: the object's local origin (0,0) is
/// converted to global coordinates, then through the main camera into world coordinates, and
/// written to the actor's px and py.
/// </summary>
public class ActorFollowMC : ActorComponent
{
    private DisplayObject displayObject;

    public ActorFollowMC(DisplayObject i_DisplayObject)
    {
        displayObject = i_DisplayObject;
    }

    public override void update()
    {
        base.update();

        Point globalPos = new Point(0, 0);
        globalPos = displayObject.localToGlobal(globalPos);
        Point worldPos = CameraFlash.mainCamera.getCoordInWorld(globalPos.x, globalPos.y);

        actor.px = worldPos.x;
        actor.py = worldPos.y;
    }
}
