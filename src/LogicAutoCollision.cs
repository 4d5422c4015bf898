/// <summary>
/// Routes collision shapes reported by the stage's display renderer into attacks on the hero enemy
/// list. The constructor installs two handlers on the renderer and destroy clears them. The hooks
/// are single shared slots, so the most recently created instance receives every call, and
/// destroying any instance removes them.
/// </summary>
public class LogicAutoCollision : ActorComponent
{
    public LogicAutoCollision()
    {
        EldemexFlashManager.instance.eldemexStage.displayRenderer.CircleCol = CollisionCircle;
        EldemexFlashManager.instance.eldemexStage.displayRenderer.RectCol = CollisionRectangle;
    }

    public override void destroy()
    {
        base.destroy();
        EldemexFlashManager.instance.eldemexStage.displayRenderer.CircleCol = null;
        EldemexFlashManager.instance.eldemexStage.displayRenderer.RectCol = null;
    }

    /// <summary>
    /// Renderer coordinates are shifted by the main camera's position before the attack test, with
    /// the owning actor as the attacker.
    /// </summary>
    private void CollisionCircle(float x, float y, float radius)
    {
        CollisionCircleComponent.attackTargets(actor, Hero.allCollisionEnemy, CameraFlash.mainCamera.px + x, CameraFlash.mainCamera.py + y, radius, 0, 0);
    }
    private void CollisionRectangle(float x, float y, float scaleX, float scaleY)
    {
        CollisionRectangleComponent.attackTargets(actor, Hero.allCollisionEnemy, CameraFlash.mainCamera.px + x, CameraFlash.mainCamera.py + y, scaleX, scaleY, 0);
    }
}
