/*
 * Draws the hold-to-leave meter for players 2 to 4. Each Leave call shows the clip, restarts a 100
 * ms timer and advances the clip one frame. Leave returns true once the next frame would pass 100.
 * Once the timer completes, update steps the clip back one frame per update and hides it at frame
 * 1. So the meter fills while Leave keeps being called and drains after calls stop.
 */
using UnityEngine;

public class ViewPlayerLeave : ViewBase {
	
	ModelPlayer modelPlayer;

	SimpleTimerTimeBased resetTimer;
	 

	public ViewPlayerLeave(Actor pActor, DisplayObject pVisual, ModelPlayer pModelPlayer) : base(pActor, pVisual)
	{

	    ViewButtonTuto b = new ViewButtonTuto(pActor, okMc);

		this.modelPlayer = pModelPlayer;

		this.visualMc.visible = false;
		this.visualMc.stop();
		this.resetTimer = pActor.addComponent(new SimpleTimerTimeBased() ) as SimpleTimerTimeBased;
        // With the timer restarted on every Leave call, draining only begins once 100 ms pass
        // without a call.
        this.resetTimer.waitMaxInMs = 100;

		this.visualMc.gotoAndStop(1);


	}

	public bool isVisible() {
		return this.visualMc.visible;
	}

	public bool Leave() {
		this.visualMc.visible = true;
		this.resetTimer.reset();
		// Frame 100 is the last frame reached: at frame 100, i is 101 and Leave returns true
		// without moving the clip.
		int i = this.visualMc._currentFrame+1;
		if (i <= 100)
        {
            this.visualMc.gotoAndStop(this.visualMc._currentFrame + 1);
        }
        else
        {
            return true;
        }
        return false;
	}

	override public void refresh() {
		base.refresh();

		// Only the meter for this player is shown; for player 1 or any other model, the meters
		// keep their current visibility.
		if (this.modelPlayer == ModelPlayerEnum.PLAYER_2)
		{
			this.P2Meter.visible = true;	
			this.P3Meter.visible = false;	
			this.P4Meter.visible = false;	
		}
		 else if (this.modelPlayer == ModelPlayerEnum.PLAYER_3)
		{
			this.P2Meter.visible = false;	
			this.P3Meter.visible = true;	
			this.P4Meter.visible = false;	
		}
		 else if (this.modelPlayer == ModelPlayerEnum.PLAYER_4)
		{
			this.P2Meter.visible = false;	
			this.P3Meter.visible = false;	
			this.P4Meter.visible = true;	
		}

	}

	override public void update() {
		base.update();
		if (this.resetTimer.isCompleted())
		{
			// Draining stops at frame 1, where the clip is hidden, so isVisible turns false only
			// after the meter is fully empty.
			if (this.visualMc._currentFrame != 1)
			{
				int frame = this.visualMc._currentFrame-1;
				this.visualMc.gotoAndStop(frame);
			} else {
				this.visualMc.visible = false;
			}
		}
	}


	



	public DisplayObject okMc { 
		get { return this.visual.getChildByName("okMc"); }
	}

	public DisplayObject P2Meter { 
		get { return this.visual.getChildByName("P2Meter"); }
	}
	public DisplayObject P3Meter { 
		get { return this.visual.getChildByName("P3Meter"); }
	}
	public DisplayObject P4Meter { 
		get { return this.visual.getChildByName("P4Meter"); }
	}

}
