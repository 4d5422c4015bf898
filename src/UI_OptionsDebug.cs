/*
 * A debug-only options screen with two buttons, debug and close, kept in a ButtonSelectGroup
 * beside a ViewOptionContent panel. Up and down from LogicListScroll move the selection only while
 * the content panel is not focused. refresh() then shows the content page that matches the
 * selected button and moves the animated cursor. update() handles ok and back. start() removes the
 * whole screen when the build is not a debug build.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_OptionsDebug : UIOpenClose {

	private ViewOptionContent viewOptionsContent;
	private ViewUICursorDynamicGroup viewUICursor;
	private LogicListScroll listScroll;

	public ButtonSelectGroup buttonGroup = new ButtonSelectGroup ();

	private Point pos = new Point ();

	/// <summary>
	/// Buttons are registered debug first, then close, so index 0 in the group is debugBtn. That is
	/// why selectButtonFromIndex(0) at the end selects the debug entry, which matches the cursor's
	/// starting Y.
	/// </summary>
	public UI_OptionsDebug() : base (ModelFlashAnimationEnum.UI_OPTIONSDEBUG, 30, 35) {
		this.viewUICursor = new ViewUICursorDynamicGroup (this, visual);
		viewUICursor.gotoY (debugBtn.y);
		viewUICursor.animFromOutsideScreen ();
		viewUICursor.otherPlayerGotFast = true;

		this.viewOptionsContent = new ViewOptionContent (this, panelContainerMc);
		viewOptionsContent.scrollSpeed = 0.5f;
		viewOptionsContent.CloseContentCallback = new Callback (ContentClosed);

		this.listScroll = new LogicListScroll ();
		listScroll.disabledByPopups = false;
		listScroll.selectDownCallback = new Callback (OnSelectDown);
		listScroll.selectUpCallback = new Callback (OnSelectUp);
		addComponent (listScroll);


		initButton (debugBtn, onFocusPanel);
		initButton (closeBtn, close);

		contentMc.gotoAndStop (1);

		new ViewButtonTutoOptions (this, optionsTutoMc2);

		buttonGroup.selectButtonFromIndex (0);
		renderComponent.animView.addChildOnNewParent (DefaultMainGame.UI_CONTAINER_ABOVE);
	}

	public override void start() {
		base.start ();

		// This runs after base.start(), so a non-debug build still builds the screen and then
		// destroys it straight away.
		if (!VersionInfo.isDebug) {
			destroy ();
		}
	}

	/// <summary>
	/// The button is removed from the group so that selectNext and selectPrev skip it. Its topmost
	/// child is faded to 0.3 alpha and its active highlight is hidden.
	/// </summary>
	private void disableBtn(ButtonSelect b){
		buttonGroup.removeButton (b);
		b.select ();
		b.getChildAt (b.numChildren - 1).alpha = 0.3f;
		setActiveVisible (b, false);
	}


	private void onFocusPanel() {
		viewOptionsContent.focusOnPanel ();

		ModelSoundEnum.playUIOkSoundSmall ();

		refresh ();
	}

	/// <summary>
	/// Once the open animation reaches idle, the content page and the cursor are synced to the
	/// current selection.
	/// </summary>
	protected override void onIdle() {
		base.onIdle ();
		refresh ();
	}

	protected void initButton(ButtonSelect b, Action fctOnClick) {
		if (fctOnClick != null) {
			registerClick (b, fctOnClick);
		}
		buttonGroup.addButton (b);
	}

	/// <summary>
	/// Content is chosen only for the two known buttons: debugBtn shows page 5 and closeBtn shows
	/// page 0. Any other selection leaves the current page as it is.
	/// </summary>
	public override void refresh(){
		base.refresh ();

		if (buttonGroup.selectedButton == debugBtn) {
			viewOptionsContent.show (5); //Hack
		}
		if (buttonGroup.selectedButton == closeBtn) {
			viewOptionsContent.show (0); //Hack
		}

		refreshCursor ();
	}

	/// <summary>
	/// While the panel has focus, the cursor sits 17 px left of the selected content item.
	/// Otherwise it sits at a fixed X of 44, level with the selected side button.
	/// </summary>
	private void refreshCursor() {
		if (viewOptionsContent.isPanelActived ()) {
			setPosOfCursor ();
			viewUICursor.gotoX (pos.x - 17);
			viewUICursor.gotoY (pos.y);
		} else {
			viewUICursor.gotoX (44);
			viewUICursor.gotoY (buttonGroup.selectedButton.y);
		}
	}

	/// <summary>
	/// Adds up the x/y offsets of the selected content item and each ancestor up to and including
	/// contentMc. Example: an item at (10,20), inside a panel at (100,50), inside contentMc at
	/// (300,0) gives pos (410,70), and the cursor goes to X 393. pos is a shared Point, so it is
	/// zeroed first. If contentMc is never reached, the walk ends at null and contentMc's offset is
	/// not added.
	/// </summary>
	private void setPosOfCursor() {
		pos.x = 0;
		pos.y = 0;
		MovieClip mc = viewOptionsContent.getSelectedBtn ();
		while (mc != contentMc && mc != null) {
			if(mc == null){
				break;
			}
			pos.x += mc.x;
			pos.y += mc.y;
			mc = mc.parent as MovieClip;
		}
		if (mc != null) {
			pos.x += mc.x;
			pos.y += mc.y;
		}
	}

	public override void close() {
		base.close();
		viewOptionsContent.close ();
		UIBase.manager.refresh ();
		viewUICursor.animGoOutside ();

		ModelSoundEnum.playUIBackSound ();
	}

	/// <summary>
	/// While the panel is focused, only the cursor follows the panel's own selection. Otherwise all
	/// active highlights are hidden each frame, and only the pressed button's highlight is shown
	/// again on ok.
	/// </summary>
	public override void update() {
		base.update ();
		if (!isListeningToInput) {
			return;
		}

		if (viewOptionsContent.isPanelActived ()) {
			refreshCursor ();
			return;
		}
		setActiveVisibleOnAll (false);

		if (InputManager.inputOk() ) {
			viewUICursor.setEaseFromSelection ();
			setActiveVisible (buttonGroup.selectedButton, true);

			triggerClickOn (buttonGroup.selectedButton);
			PlayerManager.instance.SetSelectVibrationToAllPlayers ();

		}
		if (InputManager.inputBack () ) {
			close ();
			PlayerManager.instance.SetBackVibrationToAllPlayers ();
		}
	}

	/// <summary>
	/// Selection moves only when the panel is unfocused. refresh() runs in both cases, so the
	/// cursor also follows navigation inside the panel.
	/// </summary>
	private void OnSelectDown() {
		if (!viewOptionsContent.isPanelActived ()) {
			buttonGroup.selectNext ();
			viewUICursor.setEaseFromSelection ();
			ModelSoundEnum.playRandomUIMove ();
			PlayerManager.instance.SetNavVibrationToAllPlayers ();
		}
		refresh ();
	}

	private void OnSelectUp() {
		if (!viewOptionsContent.isPanelActived ()) {
			buttonGroup.selectPrev ();
			viewUICursor.setEaseFromSelection ();
			ModelSoundEnum.playRandomUIMove ();
			PlayerManager.instance.SetNavVibrationToAllPlayers ();
		}
		refresh ();

	}



	/// <summary>
	/// When the content panel closes, the cursor goes back to the button column.
	/// </summary>
	private void ContentClosed() {
		refreshCursor ();
	}
		
	private void setActiveVisibleOnAll(bool isVisible) {
		for (int i = 0; i < buttonGroup.Length; i++) {
			ButtonSelect b = buttonGroup.getButton(i);
			setActiveVisible (b, isVisible);
		}
	}

	private void setActiveVisible(ButtonSelect btn, bool isVisible) {
		MovieClip activeMc = getActiveOfBtn (btn);
		if (activeMc != null) {
			activeMc.visible = isVisible;
		}
	}

	/// <summary>
	/// Returns the child named "activeMc", or null when the button is null or has no such MovieClip
	/// child.
	/// </summary>
	public MovieClip getActiveOfBtn(ButtonSelect b){
		if (b == null) {
			return null;
		}
		MovieClip mc = b.getChildByName ("activeMc") as MovieClip;
		return mc;
	}

	/// <summary>
	/// These lookups run by name on every access and give null if the child is missing or has a
	/// different type.
	/// </summary>
	public ButtonSelect debugBtn{ get{ return visual.getChildByName ("debugBtn") as ButtonSelect;} }
	public ButtonSelect closeBtn{ get{ return visual.getChildByName ("closeBtn") as ButtonSelect;} }
	public MovieClip optionsTutoMc{ get{ return visual.getChildByName ("optionsTutoMc") as MovieClip;} }
	public MovieClip optionsTutoMc2{ get{ return optionsTutoMc.getChildByName ("optionsTutoMc") as MovieClip;} }
	public MovieClip contentMc{ get{ return visual.getChildByName ("contentMc") as MovieClip;} }


	public MovieClip panelContainerMc{ get{ return contentMc.getChildByName ("panelContainerMc") as MovieClip;} }
}
