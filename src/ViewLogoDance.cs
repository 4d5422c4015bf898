/*
 * Pulses the logo on each beat. A LogicGotoFrame targets the last frame of the triangle backing
 * clip, and beat rewinds that clip to frame 1 while alternating a kickback and a 1.05 scale pulse
 * on the view's visual.
 */
using UnityEngine;

public class ViewLogoDance : ViewBase {

	private LogicGotoFrame logicGoto;

    public ViewLogoDance(Actor pActor, DisplayObject pVisual)
        : base(pActor, pVisual) {
        this.logicGoto = new LogicGotoFrame(this.triangleBackMc.totalFrames, this.triangleBackMc);
        actor.addComponent(logicGoto);
        this.logicGoto.quickGoto();
    }

    /// <summary>
    /// Flips on every beat, so the kickback and the scale pulse alternate, starting with the
    /// kickback.
    /// </summary>
    private bool isBeatEven = true;
    internal void beat() {
		this.logicGoto.visualMc.gotoAndStop(1);
        if (this.isBeatEven) {
			EffectKickBackUI.addToActor(this.actor, visualMc, 0f, -5f);
        } else {
			EffectScaleBackTo1.addToActorWithSpecificMc(this.actor, visualMc, 1.05f, 1.05f);
        }
        this.isBeatEven = !this.isBeatEven;
    }

	public MovieClip triangleBackMc {
		get { return (MovieClip)((MovieClip)this.visualMc).getChildByName("triangleBackMc"); }
	}

	public DisplayObject triangleMc {
		get { return ((MovieClip)this.visualMc).getChildByName("triangleMc"); }
	}



}
