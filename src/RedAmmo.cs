/*
 * Projectile that drops its collision circle, then spins through LogicRotate at speed 1 and an
 * EffectRotate.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class RedAmmo : Ammo
{
    public RedAmmo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_REDAMMO_ANIM);
        this.physicComponent = PhysicComponent.addToActor(this);
        // The circle is removed from the actor and never pushed onto enemyAmmo.
        this.circleColComponent.destroyAndRemoveFromActor();

        LogicRotate rot = LogicRotate.addToActor(this);
        rot.rotateSpeed = 1;

        EffectRotate.addToActorAdvanced(this, 3, 3, 10, 10);
    }

    public override void start()
    {
        base.start();
    }
}
