/*
 * Knocks the hero away when something hits it, and uses an attached rotation component as its
 * "being pushed" flag. The rotation is built disabled in the constructor and attached to the actor
 * in start. pushByEnemy turns it on; stopRotate, setRotate(false) and destroy turn it off.
 * isBeingPushedBack reports whether it is on.
 */
using UnityEngine;

public class HeroPushedBack : ActorComponent {
	LogicRotate rotate;
	public int speedPushed = 10;
	/// <summary>
	/// Static, so this one offset is added to the push velocity of every HeroPushedBack instance.
	/// </summary>
	public static Point offsetPushBack = new Point();
	public bool forcePushLeft;
	
	public HeroPushedBack() {
		rotate = new LogicRotate();
		rotate.rotateSpeed = 45;
		rotate.enabled = false;
	}
	public override void start() {
		base.start();
		actor.addComponent(rotate);
	}
	
	public override void destroy() {
		base.destroy();
		rotate.enabled = false;
	}	
	
	public void pushByEnemy(Actor h) {
		Point p = new Point();
		// A moving hero bounces straight back along its own velocity. A still hero is pushed away
		// from the hitter, plus the hitter's velocity when the hitter has physics.
		if(actor.physicComponent.isMoving()){
			p.x = -actor.physicComponent.vx;
			p.y = -actor.physicComponent.vy;
		} else{
			p.x = actor.px - h.px;
			p.y = actor.py - h.py;		
			if (h.physicComponent != null) {
				p.x += h.physicComponent.vx;
				p.y += h.physicComponent.vy;
			}
		}
		if (forcePushLeft) {
			// Keeps only the horizontal sign, at full speed: p.x = -3 gives (-10, 0). A p.x of
			// exactly 0 goes to +speedPushed.
			p.x = p.x < 0 ? -speedPushed : speedPushed;
			p.y = 0;
		}
		else p.normalize(speedPushed);
		
		actor.physicComponent.vx = p.x;
		actor.physicComponent.vy = p.y;
		
		// A Beam replaces the direction with one taken from its angle (sin on x, cos on y) at the
		// same speed, discarding the forcePushLeft result.
		Beam l_beam = h as Beam;
		if (l_beam != null) {
			actor.physicComponent.vx = MyMath.mySin(l_beam.angle) * speedPushed;
			actor.physicComponent.vy = MyMath.myCos(l_beam.angle) * speedPushed;	
		}
		else {
		}
		actor.physicComponent.vx += offsetPushBack.x;
		actor.physicComponent.vy += offsetPushBack.y;
		
		rotate.enabled = true;			
	}

	public void setRotate(bool b) {
		rotate.enabled = b;
	}
	public void stopRotate() {
		rotate.enabled = false;
	}
	
	public bool isBeingPushedBack () {
		return rotate.enabled;
	}
}
