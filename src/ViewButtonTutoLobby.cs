/*
 * Lobby hint holding dash, customize and fireworks button hints, each refreshed when created.
 * refresh forwards to all three and leaves this view's own clip frame unchanged.
 */
using flash.display;
public class ViewButtonTutoLobby:ViewBase{
	ViewButtonTuto viewDash;
	ViewButtonTuto viewCustomize;
	ViewButtonTuto viewFireworks;
	public ViewButtonTutoLobby(Actor pActor,DisplayObject pVisual):base(pActor,pVisual){
		viewDash = new ViewButtonTuto (pActor,dashMc);
		viewCustomize = new ViewButtonTuto (pActor, customizeMc);
		viewFireworks = new ViewButtonTuto (pActor,fireworksMc);
	}

	public override void refresh () {
		base.refresh ();
		viewDash.refresh ();
		viewCustomize.refresh ();
		viewFireworks.refresh ();
	}

	#region VISUAL_GETTERS
	public MovieClip dashMc=>(MovieClip)visual.getChildByName("dashMc");
	public MovieClip customizeMc=>(MovieClip)visual.getChildByName("customizeMc");
	public MovieClip fireworksMc=>(MovieClip)visual.getChildByName("fireworksMc");
	#endregion
}
