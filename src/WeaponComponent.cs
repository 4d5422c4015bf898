/// <summary>
/// Base weapon that spawns one bullet of type ammoClass at the actor's position plus startOffset,
/// with the given velocity. Subclasses override shoot and call base.shoot once per bullet, changing
/// startOffset or velocity between calls.
/// </summary>
public class WeaponComponent : ActorComponent {

    /// <summary>
    /// These are handed to each bullet's collision component, if the bullet has one.
    /// </summary>
    public VectorFlash<CollisionCircleComponent> targets;

    /// <summary>
    /// This must be an Actor type with a parameterless constructor; shootAmmo creates bullets from
    /// it by reflection.
    /// </summary>
    public System.Type ammoClass;
	public Point startOffset = new Point ();

	public WeaponComponent () {
	}

	/// <summary>
	/// A disabled weapon fires nothing, and this also blocks subclass volleys, since those go
	/// through here.
	/// </summary>
	public virtual void shoot(float vx , float vy) {
		if (!enabled) {
			return;
		}
		shootAmmo (ammoClass, targets, actor.px + startOffset.x, actor.py + startOffset.y, vx, vy);
	}

	/// <summary>
	/// Creates the bullet, registers it with the scene's ammo manager, then sets its position and
	/// velocity. The bullet is also given a component that removes it once it leaves the camera
	/// bounds.
	/// </summary>
	public static void shootAmmo(System.Type ammoClass, VectorFlash<CollisionCircleComponent> targets, float x , float y , float vx , float vy) {
		Actor bullet = System.Activator.CreateInstance (ammoClass) as Actor;
		GameScene.instance.ammoManager.add (bullet);
		bullet.px = x;
		bullet.py = y;
		bullet.physicComponent.vx = vx;
		bullet.physicComponent.vy = vy;
        // Bullets without a CollisionCircleComponent are still fired; they just receive no
        // targets.
        CollisionCircleComponent collisionComp = bullet.getComponent(typeof(CollisionCircleComponent)) as CollisionCircleComponent;
        if (collisionComp != null) {
            collisionComp.setTargets(targets);
        }
        LogicDestroyOutsideOfCamBounds.addToActor (bullet);
	}

	public static WeaponComponent addToActor(Actor actor) {
		WeaponComponent weaponComponenet = new WeaponComponent();
		actor.addComponent (weaponComponenet);
		return weaponComponenet;
	}


}
