using UnityEngine;

/// <summary>
/// Weapon that fires ammoNum parallel bullets side by side in a line perpendicular to the shot
/// direction, centered on startOffset.
/// </summary>
public class WeaponWallAmmo : WeaponComponent {

	public float ammoNum = 1f;
    public float totalDistance = 15;
    private Point startTemp = new Point ();

	public WeaponWallAmmo () {
	}

	public override void shoot(float vx , float vy) {
		if (ammoNum <= 1) {
			base.shoot (vx, vy);
			return;
		}
		float ang = 0f;
		// Adding 90 makes the line across the direction of travel.
		ang = MyMath.GetRotation(vx, 0, vy, 0) + 90;

		startTemp.x = startOffset.x;
		startTemp.y = startOffset.y;

		// This counts the gaps between bullets. The fractional part of ammoNum is dropped here,
		// but the loop below still compares against ammoNum itself.
		int tEnum = (int)(ammoNum - 1);
		float uvx = MyMath.myCos(ang) * (totalDistance / tEnum);
		float uvy = MyMath.mySin(ang) * (totalDistance / tEnum);

		for (int i = 0 ; i < ammoNum ; i++) {
			// With ammoNum 3 and totalDistance 15, the gap is 7.5, so the offsets are -7.5, 0 and
			// +7.5 along the perpendicular.
			startOffset.x = startTemp.x + (uvx) * i - (uvx) * tEnum * 0.5f;
			startOffset.y = startTemp.y + (uvy) * i - (uvy) * tEnum * 0.5f;
			base.shoot(vx,vy);
		}
		// startOffset is shared state that base.shoot reads, so it is restored for later shots.
		startOffset.x = startTemp.x;
		startOffset.y = startTemp.y;
	}

	public static WeaponWallAmmo addWeaponWallToActor(Actor actor) {
		WeaponWallAmmo wc = new WeaponWallAmmo();
		actor.addComponent(wc);
		return wc;
	}
}
