/*
 * Shows one selectable firework in a picker. The constructor remembers the container's position,
 * puts a scaled animation inside it and builds metaPlayerInfoCopy from the player's info.
 * NextFirework and PrevFirework move the selection on that copy and call refresh, which redraws
 * the lock state, the labels and the animation from the copy's current firework. destroy puts the
 * container back to its first position and full alpha before releasing the animation.
 */
using UnityEngine;

public class FireworkView : ViewBase {
	private MetaPlayer metaPlayer;
	private FlashAnimationView firework;
	/// <summary>
	/// Container position at construction time, which destroy restores along with alpha.
	/// </summary>
	private Point pFireworkPos;
	
	public MetaPlayerInfo metaPlayerInfoCopy;
	public bool isFireworkLocked;
	public bool selected;
	
	public FireworkView (Actor pActor, DisplayObject pVisual, MetaPlayer pMetaPlayer) : base(pActor,pVisual) {
		metaPlayer = pMetaPlayer;
		pFireworkPos = new Point (FireworkContainer.x, FireworkContainer.y);
		firework = new FlashAnimationView (FireworkContainer);
		firework.scaleX = 0.35f;
		firework.scaleY = 0.35f;
		firework.x = 0;
		firework.y = 50;
		metaPlayerInfoCopy  = new MetaPlayerInfo(metaPlayer.metaPlayerInfo);
		aLeft.gotoAndStop (1);
		aRight.gotoAndStop (1);
		refresh ();
	}
	
	public void NextFirework(){
		metaPlayerInfoCopy.SelectNextFirework ();
		refresh ();
	}
	public void PrevFirework(){
		metaPlayerInfoCopy.SelectPrevFirework ();
		refresh ();
	}
	
	#region refresh
	public override void refresh (){
		base.refresh ();

		ModelPlayerFirework crntFirework = metaPlayerInfoCopy.GetFirework ();
		isFireworkLocked = !crntFirework.IsUnlocked ();
		
		// selected is only read here, so a change to it shows only after the next refresh.
		if(selected){
			visualMc.gotoAndStop (10);
		}else{
			visualMc.gotoAndStop (1);
		}

		if (isFireworkLocked) {
			mcLock.visible = true;
			FireworkContainer.alpha = 0.25f;
		}else {
			mcLock.visible = false;
			FireworkContainer.alpha = 1f;
		}
		txt_UnlockLvl.text = "unlocked at lvl " + crntFirework.levelToUnlock.ToString ();
		// Counter such as "3/12": the firework's index over the count in
		// ModelPlayerFireworkEnum.ALL.
		txtCustomizationTxt.text = crntFirework.index.ToString () + "/" + ModelPlayerFireworkEnum.ALL.length.ToString ();
		firework.setAnim (crntFirework.fireworkAnimId);
		FireworkContainer.transform.mustUpdateConcatened = true;
	}
	
	public override void destroy (){
		base.destroy ();
		FireworkContainer.x = pFireworkPos.x;
		FireworkContainer.y = pFireworkPos.y;
		FireworkContainer.alpha = 1;
		FireworkContainer.transform.mustUpdateConcatened = true;
		firework.destroy ();
	}
	#endregion
	
	#region UI getter
	/// <summary>
	/// Each getter searches visualMc or mcLock by child name on every access; nothing is cached.
	/// </summary>
	public MovieClip FireworkContainer {get{return (MovieClip)visualMc.getChildByName ("FireworkContainer");}}
	public MovieClip mcLock {get{return (MovieClip)visualMc.getChildByName ("lock");}}
	public TextField txt_UnlockLvl {get{return (TextField)mcLock.getChildByName ("txt_UnlockLvl");}}
	public MovieClip aLeft {get{return (MovieClip)visualMc.getChildByName ("aLeft");}}
	public MovieClip aRight {get{return (MovieClip)visualMc.getChildByName ("aRight");}}
	public MovieClip mcCustomizationTxt {get{return (MovieClip)visualMc.getChildByName ("mcCustomizationTxt");}}
	public TextField txtCustomizationTxt {get{return (TextField)mcCustomizationTxt.getChildByName ("CustomizationTxt");}}
	#endregion
}
