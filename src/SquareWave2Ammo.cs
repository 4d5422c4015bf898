/*
 * Projectile drawn at normal size with a 15-unit collision circle kept in the shared enemyAmmo
 * list, spinning through LogicRotate and EffectRotate, and aimed at Hero.allCollisionEnemy once it
 * starts.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class SquareWave2Ammo : Ammo
{
    public SquareWave2Ammo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_ROUND_SPIKES_3_ANIM);
        this.renderComponent.animView.setScale(1f);

        this.physicComponent = PhysicComponent.addToActor(this);
        Ammo.enemyAmmo.push(this.circleColComponent);

        // The radius is set directly and does not follow the sprite's scale.
        this.circleColComponent.circleCol.radius = 15;

        LogicRotate rot = LogicRotate.addToActor(this);
        rot.rotateSpeed = 1;

        EffectRotate.addToActorAdvanced(this, 3, 3, 10, 10);
    }

    public override void start()
    {
        base.start();
        // Targets are assigned on start, so nothing is hit between construction and start.
        circleColComponent.setTargets(Hero.allCollisionEnemy);
    }
}
