/*
 * Steers the owning hero toward gotoPos on every update. It writes a unit direction and the
 * isDashing flag into the hero's control component and switches off the hero's local input so the
 * player cannot steer it. Within 30 units it zeroes movement and dashing and sets
 * hasReachedDestination for the caller to read.
 */
using UnityEngine;

internal class HeroAI_GoStraight : ActorComponent
{
    public Hero hero;

    public bool isDashing;

    public bool hasReachedDestination;

    public Point gotoPos = new Point();

    public Point d = new Point();

    public override void start()
    {
        base.start();
        this.hero = (this.actor as Hero);
    }

    public override void update()
    {
        base.update();
        // An actor that is not a Hero makes this component remove itself.
        if (this.hero == null)
        {
            this.destroy();
            return;
        }
        this.hero.heroInputLocal.enabled = false;
        this.d.x = this.gotoPos.x - this.hero.px;
        this.d.y = this.gotoPos.y - this.hero.py;
        // Example: a hero at (0,0) with target (20,20) gives a length near 28.3, which is under
        // 30, so the hero stops.
        this.hasReachedDestination = this.d.length < 30f;
        if (this.hasReachedDestination)
        {
            this.hero.controlComponent.moveInput.x = 0f;
            this.hero.controlComponent.moveInput.y = 0f;
            this.hero.controlComponent.isDashing = false;
        }
        else
        {
            this.d.normalize(1f);
            this.hero.controlComponent.moveInput.x = this.d.x;
            this.hero.controlComponent.moveInput.y = this.d.y;
            this.hero.controlComponent.isDashing = this.isDashing;
        }
    }
}
