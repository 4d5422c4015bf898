/*
 * Base class for screens built from a Flash-style animation. Each instance registers with a static
 * ActorObjectManager shared by all screens, attaches its render component to defaultUIContainer
 * and exposes the root movie clip as visual. Event registrations on child display objects are kept
 * in metaCallbacks, so enableInput, removeEventFromVisual, removeAllEvents and destroy can toggle
 * or drop them in one place. destroy disables and discards every registration after the base
 * teardown.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UIBase:Actor{
	public static ActorObjectManager manager = new ActorObjectManager();
	/// <summary>
	/// Must be set before any screen is constructed, because the constructor attaches the render
	/// component to this container.
	/// </summary>
	public static flash.display.DisplayObjectContainer defaultUIContainer;
	public flash.display.MovieClip visual;

	public bool isListeningToInput;

	private VectorFlash<MetaCallbackOnClickUI> metaCallbacks = new VectorFlash<MetaCallbackOnClickUI>();

	public UIBase(ModelFlashAnimation modelAnim){
		// debugName is reassigned on every construction; add puts the screen in the shared
		// registry that hasAPopupUI queries.
		manager.debugName = "Screens";
		manager.add (this);
		renderComponent = RenderComponent.addToActor (this, defaultUIContainer, modelAnim);
		visual = renderComponent.animView.anim;
		isListeningToInput = true;
	}

	public void Show (Boolean i_Show) {
		visual.visible = i_Show;
	}

	public override void destroy () {
		base.destroy ();
		enableInput(false);
		removeAllEvents();
	}

	public void triggerClickOn (flash.display.DisplayObject visual) {
		// Fires every registration on this visual, whatever event type it was made for, so a
		// visual with both a hover and a click entry triggers both.
		for (int c = 0; c < metaCallbacks.Length; c++) {
			MetaCallbackOnClickUI md = metaCallbacks [c];
			if (md.visual == visual) {
				md.trigger ();
			}
		}
	}

	public MetaCallbackOnClickUI registerClick (flash.display.DisplayObject pVisual, Action fctOnClick){
		return registerClickWithCallback (pVisual, new Callback (fctOnClick));
	}

	/** register for a mouse down on a visual.
	  * IF YOU NEED TO REMOVE the event Call --> removeEventFromVisual();
	  */
	public MetaCallbackOnClickUI registerClickWithCallback (flash.display.DisplayObject pVisual, Callback fctOnClick) {
		MetaCallbackOnClickUI metaFlashEvent = new MetaCallbackOnClickUI (pVisual, MouseEvent.MOUSE_DOWN, fctOnClick);
		metaCallbacks.push (metaFlashEvent);
		return metaFlashEvent;
	}

	/** register for an flashEvent (hover, on, off etc)
	  * IF YOU NEED TO REMOVE the event Call --> removeEventFromVisual();
	  */
	public MetaCallbackOnClickUI registerEventWithCallback(flash.display.DisplayObject pVisual, MetaFlashEvent eventType,  Callback fctOnEvent){
		MetaCallbackOnClickUI metaFlashEvent = new MetaCallbackOnClickUI (pVisual,eventType, fctOnEvent);
		metaCallbacks.push (metaFlashEvent);
		return metaFlashEvent;
	}

	public MetaCallbackOnClickUI registerEvent(flash.display.DisplayObject pVisual, MetaFlashEvent eventType, Action<FlashEvent> fctOnEvent){
		// The Action is wrapped in a Callback bound to a new FlashEvent, created once at
		// registration.
		return registerEventWithCallback (pVisual, eventType, new Callback<FlashEvent>(fctOnEvent,new FlashEvent()));
	}

	public void removeEventFromVisual (flash.display.DisplayObject visual) {
		for (var i = 0; i < metaCallbacks.Length; i++) {
			MetaCallbackOnClickUI md = metaCallbacks [i];
			if (md.visual == visual) {
				metaCallbacks.RemoveAt (i);
				md.enable (false);
				// RemoveAt shifts later entries down, so the index steps back to examine the entry
				// that moved into slot i; with matches at 2 and 3, both are removed.
				i--;
			}
		}
	}

	public void removeAllEvents () {
		for (var i = 0; i < metaCallbacks.Length; i++) {
			MetaCallbackOnClickUI md = metaCallbacks [i];
			md.enable (false);
		}
		metaCallbacks = new VectorFlash<MetaCallbackOnClickUI>();
	}

	public virtual void enableInput (Boolean b) {
		// The flag is updated even when no registrations exist.
		isListeningToInput = b;
		for (var i = 0; i < metaCallbacks.Length; i++) {
			MetaCallbackOnClickUI md = metaCallbacks [i];
			md.enable (b);
		}
	}

	//returns true if a tangible popup is present
	public static bool hasAPopupUI () {
		// Answers true as soon as any instance of one of these ten types is registered in the
		// shared manager.
		if (manager.hasInstanceOf(typeof(UI_PauseNew)))return true;
		if (manager.hasInstanceOf(typeof(UI_OptionsNew)))return true;
		if (manager.hasInstanceOf(typeof(UI_OptionsMap)))return true;
		if (manager.hasInstanceOf(typeof(UI_OptionsDebug)))return true;
		if (manager.hasInstanceOf(typeof(UI_PopUpNew)))return true;
		if (manager.hasInstanceOf(typeof(UI_PopUpNewController)))return true;
		if (manager.hasInstanceOf(typeof(UI_PopUpNewOkOnly)))return true;
		if (manager.hasInstanceOf(typeof(UI_MatchMakingWaiting)))return true;
		if (manager.hasInstanceOf(typeof(UI_Practice_DiffPopup)))return true;
		if (manager.hasInstanceOf(typeof(UI_PopupCompleteGame)))return true;
		return false;
	}

}
