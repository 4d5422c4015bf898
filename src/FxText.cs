/*
 * One-shot text effect in the back effects layer. It puts msg into the clip's nested txt field and
 * destroys itself when the animation ends.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxText : GameEffect {
	// ----------------------------------------------------
	public FxText(string msg) {
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_TEXT_ANIM);
		txt.text = msg;
		renderComponent.animView.addEndCallback(new Callback(destroy));
	}

	/// <summary>
	/// Both properties look up children by name on each access, so they follow the current clip.
	/// </summary>
	public MovieClip txtMc {
		get { return renderComponent.animView.anim.getChildByName("txtMc") as MovieClip; }
	}

	public TextField txt {
		get { return txtMc.getChildByName("txt") as TextField; }
	}
}
