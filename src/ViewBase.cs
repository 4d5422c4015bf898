/*
 * Component that binds an actor to one display object, caches it under each display type it
 * matches, and registers itself on the actor.
 */
using UnityEngine;
using flash.display;
using flash.text;

public class ViewBase:ActorComponent{
	public UIBase screen;
	public DisplayObject visualRaw;
	public DisplayObjectContainer visual;
	public MovieClip visualMc;
	public TextField visualTxt;
	public ButtonSelect visualBtn;

	public ViewBase (Actor pActor, DisplayObject pVisual) {
		// A null visual is only logged; construction continues with every cached field null.
		if(pVisual==null)UnityEngine.Debug.LogError("Visual must not be null");
		// screen is null when the owner is not a UIBase.
		screen = pActor as UIBase;
		setVisual (pVisual);
		pActor.addComponent(this);
	}

	public virtual void setVisual (DisplayObject d) {
		visualRaw = d;
		visual = visualRaw as DisplayObjectContainer;
		visualMc = visualRaw as MovieClip;
		visualTxt = visualRaw as TextField;
		visualBtn = visualRaw as ButtonSelect;
	}
}
