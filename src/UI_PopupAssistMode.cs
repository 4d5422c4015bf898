/*
 * A yes/no popup drawn above the UI over a blur background object. Ok closes the popup and passes
 * callbackOnYes to run when the close ends. Back does the same with callbackOnNo. Input is read
 * only while listening and on the idle frame.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class UI_PopupAssistMode : UIOpenClose {

	private EffectObject blurBgd;
	public Callback callbackOnYes;
	public Callback callbackOnNo;

	public UI_PopupAssistMode () : base (ModelFlashAnimationEnum.UI_POPUPASSISTMODE, 30, 35) {
		renderComponent.animView.addChildOnNewParent (DefaultMainGame.UI_CONTAINER_ABOVE);

		new ViewButtonTutoPopup (this, buttonTutoMc);

		// The blur object is inserted at index 0 of the blur container. destroy removes and
		// destroys it before the base teardown.
		blurBgd = new EffectObject ();
		DefaultMainGame.UI_CONTAINER_BLUR.addChildAt (blurBgd, 0);


	}


	public override void destroy () {
		DefaultMainGame.UI_CONTAINER_BLUR.removeChild (blurBgd);
		blurBgd.Destroy ();
		blurBgd = null;
		base.destroy ();
	}

	/// <summary>
	/// callbackOnYes is passed as it is at click time, so it must be set before input is accepted.
	/// </summary>
	private void onYes() {
		closeWithCallbackOnEnd (callbackOnYes);
		ModelSoundEnum.onClickSound ();
	}

	private void onNo() {
		closeWithCallbackOnEnd (callbackOnNo);
		ModelSoundEnum.onClickSound ();
	}

	public override void update() {
		base.update ();
		if (!isListeningToInput) {
			return;
		}
		if (!isOnIdleFrame ()) {
			return;
		}
		if (InputManager.inputOk() ) {
			onYes ();
		}
		if (InputManager.inputBack () ) {
			onNo ();
		}
	}


	public MovieClip detailsMc{ get{ return visual.getChildByName ("detailsMc") as MovieClip;} }
	public TextField msg1Txt{ get{ return visual.getChildByName ("msg1Txt") as TextField;} }
	public TextField msg2Txt{ get{ return visual.getChildByName ("msg2Txt") as TextField;} }
	public TextField msg3Txt{ get{ return visual.getChildByName ("msg3Txt") as TextField;} }
	public MovieClip headerMc{ get{ return visual.getChildByName ("headerMc") as MovieClip;} }
	public MovieClip buttonTutoMc{ get{ return visual.getChildByName ("buttonTutoMc") as MovieClip;} }



}
