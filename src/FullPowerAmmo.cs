/*
 * Projectile that keeps its collision circle, aims it at every enemy collision, and turns its
 * sprite to the physics rotation minus 90 degrees when it starts.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FullPowerAmmo : Ammo
{
    public FullPowerAmmo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_FULL_POWER_AMMO);
        this.physicComponent = PhysicComponent.addToActor(this);

        this.circleColComponent.setTargets(Enemy.allCollision);
    }

    public override void start()
    {
        base.start();

        this.renderComponent.animView.rotation = physicComponent.getRotation() - 90;
    }
}
