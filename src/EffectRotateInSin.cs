
/// <summary>
/// Wobbles a display object's rotation. Every update removes the offset it added the frame before,
/// advances the phase rot by rotSpeed (wrapping it at 360), and adds mySin(rot) times rotMax.
/// destroy removes the last offset.
/// </summary>
public class EffectRotateInSin : ActorComponent {
    public DisplayObject visual;
    public float rot;
    public float rotSpeed = 1;
    public float rotMax = 10;

    public float rotApplied;

    public EffectRotateInSin(DisplayObject pVisual) {
        visual = pVisual;
    }

    override public void update() {
        base.update();
        cancelPreviousChanges();
        rot += rotSpeed;

        if (rot >= 360) {
            rot -= 360;
        }


        rotApplied = MyMath.mySin(rot) * rotMax;
        applyChanges();

    }

    override public void destroy() {
        base.destroy();
        cancelPreviousChanges();
    }

    private void cancelPreviousChanges() {
        visual.rotation -= rotApplied;
        rotApplied = 0;

    }

    private void applyChanges() {
        visual.rotation += rotApplied;
    }

}
