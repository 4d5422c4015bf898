/*
 * A popup for choosing normal or party difficulty. It plays to frame 50 with input off, then
 * selects normal and enables input. Left picks party and right picks normal. Clicking a button
 * that is not selected selects it, while clicking the selected one confirms. Confirming plays
 * effects and, after 300, opens a "lets go" UI whose punch destroys this popup and its parent, and
 * whose end calls callbackOnSelect. Back plays to frame 100, gives input back to the parent and
 * destroys this popup.
 */
using System.Collections;using System.Collections.Generic;
using Assets.src.com.galdetra.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;



internal class UI_Practice_DiffPopup : UIBase {

    LogicGotoFrame logicGoto;
	private ButtonSelectGroup btnSelectGroup;
	public UIBase uiParent;

	internal Callback callbackOnSelect;


	public UI_Practice_DiffPopup(UIBase pParent) : base(ModelFlashAnimationEnum.UI_MAINMENU_PRACTICE_DIFFPOPUP){
		this.uiParent = pParent;
		renderComponent.animView.gotoAndStop (1);

		btnSelectGroup = new ButtonSelectGroup ();
		btnSelectGroup.addButton (normalBtn);
		btnSelectGroup.addButton (partyBtn);

		this.logicGoto = new LogicGotoFrame (50, visual);
		addComponent (logicGoto);

		new ViewButtonTutoPopup (this, tutoBtn);
        enableInput(false);
		logicGoto.callbackOnReach = new Callback (onIdle);
		registerClick (normalBtn, OnClickNormal);
		registerClick (partyBtn, OnClickParty);
	}

	private void OnClickNormal() {
        if (!isListeningToInput)
        {
            return;
        }
        // A click on the button that is already selected confirms it. A click on the other button
        // only selects it.
        if (normalBtn.isSelected) {
			confirm ();
		} else {
			selectBtn (normalBtn);
		}
	}

	private void OnClickParty() {
        if (!isListeningToInput)
        {
            return;
        }
        if (partyBtn.isSelected) {
			confirm ();
		} else {
			selectBtn (partyBtn);
		}
	}

	private void onIdle() {
		selectBtn (normalBtn);
        enableInput(true);
    }

	public override void update() {
		base.update ();

        if (logicGoto.isOnFrame()) {
		    // Each update moves alpha 10% of the way to its target, while logicGoto is on its
		    // frame. Example: from 0.3 toward 1, it becomes 0.37, then 0.433, and so on.
		    normalDesc.alpha += ((isNormalSelected () ? 1f : 0.3f) - normalDesc.alpha) * 0.1f;
		    partyDesc.alpha += ((isPartySelected () ? 1f : 0.3f) - partyDesc.alpha) * 0.1f;

			normalBtn.alpha += ((isNormalSelected() ? 1f : 0.5f) - normalBtn.alpha) * 0.1f;
		    partyBtn.alpha += ((isPartySelected () ? 1f : 0.5f) - partyBtn.alpha) * 0.1f;
        }

        checkForInput ();
	}

	private void checkForInput() {
        if (!isListeningToInput) {
            return;
        }
		// Checks run as an else-if chain, so at most one action happens per update.
		if (InputManager.inputUiLeft ()) {
			selectBtn (partyBtn);
		} else if (InputManager.inputUiRight ()) {
			selectBtn (normalBtn);
		} else if(InputManager.inputOk()) {
			confirm ();
		} else if (InputManager.inputBack ()) {
			close ();
		}
	}

	private void confirm() {
		JukeBox.playSound (ModelSoundEnum.SFX_GRAB_COIN_2);
        enableInput(false);
		EffectScaleBackTo1.addToActorWithSpecificMc (this, btnSelectGroup.selectedButton, 1.25f, 1.25f);
		EffectShakeRotateUI.addToActor (this, btnSelectGroup.selectedButton, 15f);
		EffectFadeOut.addToActorWithSpecificMc (this, btnSelectGroup.selectedButton, 30, 0xffffff);
        // The "lets go" UI appears 300 later, after the press effects on the selected button.
        CallbackTimerEffect.addWaitCallFctToActor(this,showBigTextAnim,300, true);
		
	}

    private void showBigTextAnim()
    {
        UI_SelectYourBeat uiSYB = UI_SelectYourBeat.createLetsgo(new Callback(goToGame));
        uiSYB.callbackOnPunch = new Callback(onPunch);
    }
	/// <summary>
	/// This tears down the parent too, so uiParent must be set. The background is hidden at the
	/// same moment.
	/// </summary>
	private void onPunch() {
		destroy ();
		uiParent.destroy ();
		UI_Background.hide ();
    }

    /// <summary>
    /// Runs when the "lets go" UI finishes. It does nothing unless callbackOnSelect is set.
    /// </summary>
    private void goToGame() {
		if (callbackOnSelect != null) {
			callbackOnSelect.call ();
		}
	}

	/// <summary>
	/// The parent's input is turned back on right away, before the close animation reaches frame
	/// 100 and destroys this popup.
	/// </summary>
	private void close() {
        enableInput(false);
        uiParent.enableInput(true);

        logicGoto.frame = 100;
		logicGoto.callbackOnReach = new Callback (this.destroy);
	}



	/// <summary>
	/// The previous button plays "out" and the new one plays "over". Reselecting the same button
	/// plays both on it. The selected side's description is kicked: party by -5 and normal by +5.
	/// </summary>
	private void selectBtn(ButtonSelect btn) {

		ButtonSelect prevBtn = btnSelectGroup.selectedButton;

		btnSelectGroup.selectButton (btn);
		if (prevBtn != null) {
			((MovieClip)prevBtn).gotoAndPlay ("out");
		}
		((MovieClip)btn).gotoAndPlay ("over");


		if (isPartySelected ()) {
			EffectKickBackUI.addToActor (this, partyDesc, -5, 0);
		} else {
			EffectKickBackUI.addToActor (this, normalDesc, 5, 0);
		}
	}



	public void onBeat() {
		EffectKickBack.addToActor (this, 0, -5);
	}

	/// <summary>
	/// Returns normalDesc whenever party is not selected, including when nothing is selected.
	/// </summary>
	private MovieClip getDescOfSelectedBtn() {
		if (isPartySelected ()) {
			return partyDesc;
		}
		return normalDesc;
	}

	public bool isPartySelected() {
		return btnSelectGroup.selectedButton == partyBtn;
	}

	public bool isNormalSelected() {
		return btnSelectGroup.selectedButton == normalBtn;
	}
		
	public MovieClip headerMc{ get{ return visual.getChildByName ("headerMc") as MovieClip;} }
	public MovieClip normalDesc{ get{ return visual.getChildByName ("normalDesc") as MovieClip;} }
	public MovieClip partyDesc{ get{ return visual.getChildByName ("partyDesc") as MovieClip;} }
	public ButtonSelect normalBtn{ get{ return visual.getChildByName ("normalBtn") as ButtonSelect;} }
	public ButtonSelect partyBtn{ get{ return visual.getChildByName ("partyBtn") as ButtonSelect;} }
	public MovieClip tutoBtn{ get{ return visual.getChildByName ("tutoBtn") as MovieClip;} }

}
