/*
 * Projectile that keeps its collision circle in the shared enemyAmmo list but detaches it from the
 * actor, starts its animation on a random frame, and grows without limit by 0.05 scale per update.
 * Its sprite is turned to face its velocity once, when start runs.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Boss2Atk6Ammo : Ammo
{
    public Boss2Atk6Ammo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_BARRACUDA_ATK_6_AMMO_ANIM);
        this.physicComponent = PhysicComponent.addToActor(this);
        Ammo.enemyAmmo.push(this.circleColComponent);
        this.circleColComponent.destroyAndRemoveFromActor();
        renderComponent.animView.gotoAndPlayRandomFrame();
    }

    public override void update()
    {
        base.update();
        // Scale grows by the same amount on both axes, so after 20 updates from scale 1 the sprite
        // is at 2.
        this.renderComponent.animView.scaleX += 0.05f;
        this.renderComponent.animView.scaleY = this.renderComponent.animView.scaleX;
    }

    public override void start()
    {
        base.start();
        // Uses the velocity as it stands when start runs; the rotation is not updated if velocity
        // changes later.
        renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(this.physicComponent.vx, this.physicComponent.vy);
    }
}
