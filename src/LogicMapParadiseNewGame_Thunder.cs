/*
 * Flashes the screen white in bursts: update ticks a timer, and each time the timer completes it
 * fires a short flash and picks the next random wait from how many flashes have happened.
 */
using UnityEngine;

public class LogicMapParadiseNewGame_Thunder : ActorComponent {
	/// <summary>
	/// The first wait is the fixed 180 set in the constructor; the varied waits begin after the
	/// first flash.
	/// </summary>
	int flashCount = 0;
	public SimpleTimer timer = new SimpleTimer();
	public LogicMapParadiseNewGame_Thunder(){
		timer.waitMax = 180;
		timer.reset();
	}

	override public void update() {
		base.update();
		timer.update();
		checkToThunder();
	}

	private void checkToThunder(){
		if (!timer.isCompleted()){
			return;
		}
		doSmallThunder();

		flashCount++;
		// Every fifth flash waits 180 to 210, other even ones 10 to 20, odd ones 60 to 90; e.g.
		// flashCount 1 to 5 gives 60-90, 10-20, 60-90, 10-20, 180-210.
		if (flashCount % 5 == 0){
			timer.waitMax = 180 + MathFlash.random()* 30;
		}  else if (flashCount % 2 == 0){
			timer.waitMax = 10 + MathFlash.random()* 10;
		} else {
			timer.waitMax = 60 + MathFlash.random()* 30;
		}
		timer.reset();
	}

	private void doSmallThunder(){
		EffectFlashColor.create2(0xFFFFFF, 60, 0.15f);
	}
}
