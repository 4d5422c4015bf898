/*
 * Projectile that drops its collision circle, starts at a third of full size and spins both
 * through EffectRotate and through its own rotation step. When speedUpOnStart is set, start stores
 * the launch velocity and multiplies it by ten, then each update eases the velocity back toward
 * the stored value. Scale grows each update until it reaches 1, and the sprite turns by
 * rotateAnimSpeed every update.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class BossFinal2Ammo : Ammo
{
    public EffectRotate effectRotate;

    /// <summary>
    /// Holds the launch velocity recorded by start, not a position; updateVelocity eases toward it.
    /// </summary>
    public Point startPos = new Point();
    public bool speedUpOnStart = true;
    public bool scaleUp = true;
    public float rotateAnimSpeed = 5;
    public BossFinal2Ammo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_FINAL_BOSS_2_AMMO_ANIM);
        this.physicComponent = PhysicComponent.addToActor(this);
        this.circleColComponent.destroyAndRemoveFromActor();
        renderComponent.animView.gotoAndPlayRandomFrame();
        this.renderComponent.animView.setScale(0.33f);
        this.effectRotate = EffectRotate.addToActorAdvanced(this, 5, 5, 5, 5);
    }

    public override void update()
    {
        // Runs scale, then velocity, then rotation; the three steps touch separate values, so
        // their order does not change the result.
        base.update();
        updateScaleUp();
        updateVelocity();
        updateRotation();
    }

    private void updateRotation()
    {
        renderComponent.animView.rotation += rotateAnimSpeed;
    }

    private void updateVelocity()
    {
        if (!this.speedUpOnStart)
        {
            return;
        }

        // Closes 20% of the gap to the stored velocity each update: a launch vx of 2 becomes 20 at
        // start, then 16.4, then 13.52, approaching 2 without reaching it.
        this.physicComponent.vx += (this.startPos.x - this.physicComponent.vx) * 0.2f;
        this.physicComponent.vy += (this.startPos.y - this.physicComponent.vy) * 0.2f;
    }

    private void updateScaleUp()
    {
        if (!scaleUp)
        {
            return;
        }

        // Stops once scaleX reaches 1; from 0.33 it takes 34 steps of 0.02, ending at 1.01.
        if (renderComponent.animView.scaleX >= 1)
        {
            return;
        }

        renderComponent.animView.scaleX += 0.02f;
        renderComponent.animView.scaleY = renderComponent.animView.scaleX;
    }

    public override void start()
    {
        base.start();
        renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(this.physicComponent.vx, this.physicComponent.vy);

        // The stored velocity is taken before the multiply, so updateVelocity eases back to the
        // original launch speed.
        if (this.speedUpOnStart)
        {
            startPos.x = this.physicComponent.vx;
            startPos.y = this.physicComponent.vy;

            this.physicComponent.vx *= 10;
            this.physicComponent.vy *= 10;
        }
    }
}
