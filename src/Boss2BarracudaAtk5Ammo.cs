/*
 * Projectile that drops its collision circle, starts at half scale on a random animation frame and
 * passes its animation to CheckNewCollisions. On start it faces its velocity and jumps forward ten
 * steps of that velocity; each update it grows by 0.01 scale with no upper limit.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class Boss2BarracudaAtk5Ammo : Ammo
{
    public Boss2BarracudaAtk5Ammo()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.BOSS_BARRACUDA_ATK_5_AMMO_ANIM);
        this.physicComponent = PhysicComponent.addToActor(this);
        this.circleColComponent.destroyAndRemoveFromActor();
        this.renderComponent.animView.setScale(0.5f);
        renderComponent.animView.gotoAndPlayRandomFrame();
        this.CheckNewCollisions(this.renderComponent.animView.anim);
    }

    public override void update()
    {
        base.update();
        // Starting from 0.5, the sprite reaches scale 1 after 50 updates and keeps growing after
        // that.
        this.renderComponent.animView.scaleX += 0.01f;
        this.renderComponent.animView.scaleY = this.renderComponent.animView.scaleX;
    }

    public override void start()
    {
        base.start();
        renderComponent.animView.rotation = MyMath.GetRotationFromVelocity(this.physicComponent.vx, this.physicComponent.vy);
        // Moves the spawn point ahead along the launch direction by ten steps of velocity: with vx
        // 3 and vy -2, px gains 30 and py loses 20.
        this.px += this.physicComponent.vx * 10;
        this.py += this.physicComponent.vy * 10;
    }
}
