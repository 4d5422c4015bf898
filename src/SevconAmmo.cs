/*
 * Projectile that keeps a 10-unit collision circle in the shared enemyAmmo list and aims it at
 * Hero.allCollisionEnemy on start. Like the final-boss ammo, start stores the launch velocity and
 * multiplies it by ten when speedUpOnStart is set, and each update eases it back and spins the
 * sprite. Scale grows from 0.25 by 0.02 per update until it reaches 0.75.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class SevconAmmo : Ammo
{
    public EffectRotate effectRotate;

    public Point startPos = new Point();
    public bool speedUpOnStart = true;
    public bool scaleUp = true;
    public float rotateAnimSpeed = 5;
    public SevconAmmo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_3_ANIM);
        this.physicComponent = PhysicComponent.addToActor(this);
        Ammo.enemyAmmo.push(this.circleColComponent);

        // Collision radius stays fixed at 10 while the sprite scales up.
        this.circleColComponent.circleCol.radius = 10;

        renderComponent.animView.gotoAndPlayRandomFrame();
        this.renderComponent.animView.setScale(0.25f);
        this.effectRotate = EffectRotate.addToActorAdvanced(this, 5, 5, 5, 5);
    }

    public override void update()
    {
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

        // Closes 20% of the gap to the stored launch velocity each update: a vx of 1 becomes 10 at
        // start, then 8.2, then 6.76.
        this.physicComponent.vx += (this.startPos.x - this.physicComponent.vx) * 0.2f;
        this.physicComponent.vy += (this.startPos.y - this.physicComponent.vy) * 0.2f;
    }

    private void updateScaleUp()
    {
        if (!scaleUp)
        {
            return;
        }

        // Growth stops once scaleX reaches 0.75, about 25 steps of 0.02 from 0.25.
        if (renderComponent.animView.scaleX >= 0.75f)
        {
            return;
        }

        renderComponent.animView.scaleX += 0.02f;
        renderComponent.animView.scaleY = renderComponent.animView.scaleX;
    }

    public override void start()
    {
        base.start();
        // Targets are set here rather than in the constructor, so the circle only hits the hero
        // side once the actor has started.
        circleColComponent.setTargets(Hero.allCollisionEnemy);
        renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(this.physicComponent.vx, this.physicComponent.vy);

        if (this.speedUpOnStart)
        {
            startPos.x = this.physicComponent.vx;
            startPos.y = this.physicComponent.vy;

            this.physicComponent.vx *= 10;
            this.physicComponent.vy *= 10;
        }
    }
}
