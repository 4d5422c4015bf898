/*
 * Runs an options menu opened over a map: a column of menu buttons picks which panel
 * ViewOptionContent shows, and one animated cursor marks either the selected menu button or the
 * selected control inside the shown panel. After construction, input stays off until the 200 timer
 * calls EnableInput. From then on, update handles ok, back and options presses only while no panel
 * is active. Up and down arrive through LogicListScroll, and mouse clicks arrive through
 * selectAndCall. Each path ends in refresh, which picks the panel from the selection and then
 * places the cursor.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using Rewired;
using UnityEngine;

public class UI_OptionsMap : UIOpenClose
{
    ViewOptionContent viewOptionsContent;
    ViewUICursorDynamicGroup viewUICursor;
    EffectObject blurBgd;
	LogicListScroll listScroll;
    LogicMap currentLogicMap;
    Callback backToTitleCallback;

    public ButtonSelectGroup buttonGroup = new ButtonSelectGroup();
    /// <summary>
    /// Scratch point that setPosOfCursor fills and refreshCursor reads right after, reused instead
    /// of allocated per frame.
    /// </summary>
    Point pos = new Point();
    public UI_OptionsMap (LogicMap i_LogicMap)
		: base(ModelFlashAnimationEnum.UI_OPTIONSMAP_ANIM, 30, 35)
	{
        viewUICursor = new ViewUICursorDynamicGroup(this, visual);
        viewUICursor.gotoY(settingsBtn.y);
        viewUICursor.animFromOutsideScreen();
        viewUICursor.otherPlayerGotFast = true;
        currentLogicMap = i_LogicMap;
        viewOptionsContent = new ViewOptionContent(this, panelContainerMc);
        viewOptionsContent.scrollSpeed = 0.5f;
        viewOptionsContent.CloseContentCallback = new Callback(ContentClosed);

        listScroll = new LogicListScroll();
        listScroll.disabledByPopups= false;
		listScroll.selectDownCallback = new Callback (OnSelectDown);
		listScroll.selectUpCallback = new Callback (OnSelectUp);

        addComponent(listScroll);

        initButton(settingsBtn, onFocusPanelMouse);
        initButton(controlsBtn, doNothing);
        initButton(casualModeBtn,onFocusPanelMouse);

        // In promo versions the credits button is never added to buttonGroup, so selectNext and
        // selectPrev skip it.
        if (!VersionInfo.isPromoVersionType())
        {
            initButton(creditsBtn, doNothing);
        }

        initButton(backtotitleBtn, backtotitle);
        initButton(closeBtn, close);

        contentMc.gotoAndStop(1);
        new ViewButtonTutoOptions(this, optionsTutoMc2);
        // Index 0 is settingsBtn, the first button added, so the first refresh shows the settings
        // panel.
        buttonGroup.selectButtonFromIndex(0);

        renderComponent.animView.addChildOnNewParent(DefaultMainGame.UI_CONTAINER_ABOVE);
        blurBgd = new EffectObject();
        DefaultMainGame.UI_CONTAINER_BLUR.addChildAt(blurBgd, 0);

        // Until EnableInput runs, update returns right after base.update.
        isListeningToInput = false;
        CallbackTimerEffect.addWaitCallFctToActor(this, EnableInput, 200, false);
    }

    void EnableInput()
    {
        isListeningToInput = true;
    }

	void disableBtn(ButtonSelect b)
	{
		buttonGroup.removeButton (b);
		b.select ();
		b.getChildAt (b.numChildren - 1).alpha = 0.3f;
		setActiveVisible (b, false);
	}

    /// <summary>
    /// Mouse path: with the panel's selection cleared, setPosOfCursor falls back to x 44 on the
    /// menu button row, so the cursor stays on the menu.
    /// </summary>
    void onFocusPanelMouse()
    {
        viewOptionsContent.focusOnPanel();
        viewOptionsContent.unselectButton();
    }

    void onFocusPanel()
    {
        
        viewOptionsContent.focusOnPanel();
        ModelSoundEnum.playUIOkSoundSmall();
        refresh();
    }


    protected override void onIdle()
    {
        base.onIdle();
        refresh();
    }

	override public void destroy ()
	{
        DefaultMainGame.UI_CONTAINER_BLUR.removeChild(blurBgd);
        blurBgd.Destroy();
        blurBgd = null;
		base.destroy ();
	}

	/// <summary>
	/// The order of addButton calls sets the indices used by selectNext, selectPrev and
	/// selectButtonFromIndex.
	/// </summary>
	protected void initButton(ButtonSelect b, System.Action fctOnClick)
	{
		registerClickWithCallback (b, new Callback<ButtonSelect, System.Action>(selectAndCall, b, fctOnClick));
		buttonGroup.addButton (b);
	}

	/// <summary>
	/// refresh runs before fctOnClick, so onFocusPanelMouse focuses the panel that refresh has just
	/// shown.
	/// </summary>
	void selectAndCall(ButtonSelect btn, System.Action fctOnClick)
	{
		buttonGroup.selectButton (btn);
        viewUICursor.setEaseFromSelection();
        ModelSoundEnum.playRandomUIMove();
		PlayerManager.instance.SetNavVibrationToAllPlayers ();
		refresh ();
        if(fctOnClick != null)
        {
            fctOnClick();
        }

	}

    void doNothing()
    {
        // C'est normal.
    }


	/// <summary>
	/// selectedButton is a single reference, so at most one branch matches; close and back-to-title
	/// show no panel.
	/// </summary>
	public override void refresh ()
	{
		base.refresh ();

		if (buttonGroup.selectedButton == settingsBtn) {
			viewOptionsContent.show (OptionPanelType.SETTING);
		}
		if (buttonGroup.selectedButton == controlsBtn) {
			viewOptionsContent.show (OptionPanelType.CONTROLS);
		}
        if (buttonGroup.selectedButton == creditsBtn)
        {
            viewOptionsContent.show(OptionPanelType.CREDITS);
        }
        if (buttonGroup.selectedButton == casualModeBtn)
        {
            viewOptionsContent.show(OptionPanelType.CASUALCONTENT);
        }
        if (buttonGroup.selectedButton == closeBtn) {
			viewOptionsContent.show ();
		}

		if (buttonGroup.selectedButton == backtotitleBtn) {
			viewOptionsContent.show ();
		}

        refreshCursor();
	}

    /// <summary>
    /// Panel active: the cursor sits 17 left of the selected control. Otherwise it sits at x 44 on
    /// the selected menu button's row.
    /// </summary>
    private void refreshCursor()
    {
        if (viewOptionsContent.isPanelActived())
        {
            setPosOfCursor();
            viewUICursor.gotoX(pos.x - 17);
            viewUICursor.gotoY(pos.y);
        }
        else
        {
            viewUICursor.gotoX(44);
            viewUICursor.gotoY(buttonGroup.selectedButton.y);
        }

    }

    /// <summary>
    /// Sums the offsets of the selected control and each ancestor below contentMc, then adds
    /// contentMc's own offset. Example: a control at (10,5) in a parent at (100,40), inside
    /// contentMc at (300,20), gives (410,65), so the cursor goes to x 393. If the parent chain ends
    /// before reaching contentMc, only the partial sum remains.
    /// </summary>
    private void setPosOfCursor()
    {
        pos.x = 0;
        pos.y = 0;

        MovieClip mc = viewOptionsContent.getSelectedBtn();
        if(mc == null)
        {
            pos.x = 44f;
            pos.y = buttonGroup.selectedButton.y;
            return;
        }
        while (mc != contentMc)
        {
            if (mc == null) break;
            pos.x += mc.x;
            pos.y += mc.y;
            mc = mc.parent as MovieClip;
        }

        if (mc != null)
        {
            pos.x += mc.x;
            pos.y += mc.y;
        }
    }

	public override void close ()
	{
        base.close();
		viewOptionsContent.close ();
		UIBase.manager.refresh ();
        viewUICursor.animGoOutside();
        ModelSoundEnum.playUIBackSound();
	}
    /// <summary>
    /// Only one callback is kept; a second call replaces the first.
    /// </summary>
    public void AddCallbackOnBackToTitle(Callback i_BacktotitleCallback)
    {
        backToTitleCallback = i_BacktotitleCallback;
    }

    void backtotitle()
	{
        // Input is turned off first so no ok or back press is handled while the close runs.
        enableInput(false);
        closeWithCallbackOnEnd(backToTitleCallback);
    }


	public override void update ()
	{
        base.update ();
		if (!isListeningToInput)
			return;

		// While a panel is active, this only keeps the cursor on the panel's moving selection.
		if (viewOptionsContent.isPanelActived ()) {
            refreshCursor();
            //panel active
        }
		else {
            viewOptionsContent.focusOnPanelIfNeeded();
            // Map navigation is switched off on every frame that the menu column has focus.
            currentLogicMap.logicNavigateInMap.enabled = false;
			// The highlights are hidden on every frame and shown again only on a frame with an ok
			// press.
			setActiveVisibleOnAll (false);
			if (InputManager.inputOk ()) {
                viewUICursor.setEaseFromSelection();
				setActiveVisible (buttonGroup.selectedButton, true);
				onOk ();
				PlayerManager.instance.SetSelectVibrationToAllPlayers ();
			}
			if (InputManager.inputBack () || InputManager.inputOptions ()) {
				close ();
				PlayerManager.instance.SetBackVibrationToAllPlayers ();
			}
		}
	}

	/// <summary>
	/// Controls and credits have no branch here, so ok on them only shows the highlight.
	/// </summary>
	void onOk()
	{
		if (buttonGroup.selectedButton == settingsBtn) {
			onFocusPanel ();
		}
		if (buttonGroup.selectedButton == casualModeBtn) {
            onFocusPanel();
        }
		if (buttonGroup.selectedButton == closeBtn) {
			close ();
		}

		if (buttonGroup.selectedButton == backtotitleBtn) {
			backtotitle ();
		}
	}

	void OnSelectDown()
	{
		// While the panel has a selected control, up and down are left to the panel and only
		// refresh runs.
		if (!viewOptionsContent.isPanelActived () || viewOptionsContent.getSelectedBtn() == null) {
			buttonGroup.selectNext ();
            viewUICursor.setEaseFromSelection();
            ModelSoundEnum.playRandomUIMove ();
			PlayerManager.instance.SetNavVibrationToAllPlayers ();
		} 
		refresh ();
	}

	void OnSelectUp()
	{
		if (!viewOptionsContent.isPanelActived () || viewOptionsContent.getSelectedBtn() == null) {
			buttonGroup.selectPrev ();
            viewUICursor.setEaseFromSelection();
            ModelSoundEnum.playRandomUIMove ();
			PlayerManager.instance.SetNavVibrationToAllPlayers ();
		}
		refresh ();
	}

    /// <summary>
    /// Invoked through CloseContentCallback; it re-places the cursor for the panel's new state.
    /// </summary>
    void ContentClosed()
    {
        refreshCursor();
    }

	void setActiveVisibleOnAll(bool isVisible)
	{
		for (int i = 0; i < buttonGroup.Length; i++) {
			ButtonSelect b = buttonGroup.getButton (i);
			setActiveVisible (b, isVisible);
		}
	}

	void setActiveVisible(ButtonSelect btn, bool isVisible)
	{
		MovieClip mc = getActiveOfBtn (btn);
		if (mc != null) {
			mc.visible = isVisible;
		}
	}

	/// <summary>
	/// Returns null for a null button, and also when there is no child named activeMc of type
	/// MovieClip.
	/// </summary>
	public MovieClip getActiveOfBtn(ButtonSelect b)
	{
		if (b == null) {
			return null;
		}
		MovieClip mc = b.getChildByName ("activeMc") as MovieClip;
		return mc;
	}



	/// <summary>
	/// Each access searches visual by name: a missing child gives null, and a child of another type
	/// throws on the cast.
	/// </summary>
	public ButtonSelect settingsBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("settingsBtn");
		}
	}

	public ButtonSelect controlsBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("controlsBtn");
		}
	}

	public ButtonSelect creditsBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("creditsBtn");
		}
	}

    public ButtonSelect casualModeBtn
    {
        get
        {
            return (ButtonSelect)visual.getChildByName("casualModeBtn");
        }
    }

	public ButtonSelect closeBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("closeBtn");
		}
	}

	public ButtonSelect backtotitleBtn {
		get {
			return (ButtonSelect)visual.getChildByName ("backtotitleBtn");
		}
	}

	public MovieClip optionsTutoMc {
		get {
			return (MovieClip)visual.getChildByName ("optionsTutoMc");
		}
	}

	/// <summary>
	/// The inner child has the same name as its container.
	/// </summary>
	public MovieClip optionsTutoMc2 {
		get {
			return (MovieClip)optionsTutoMc.getChildByName ("optionsTutoMc");
		}
	}

	public MovieClip contentMc {
		get {
			return (MovieClip)visual.getChildByName ("contentMc");
		}
	}

	/// <summary>
	/// Host of the option panels; the cursor math measures positions relative to contentMc.
	/// </summary>
	public MovieClip panelContainerMc {
		get {
			return (MovieClip)contentMc.getChildByName ("panelContainerMc");
		}
	}


}
