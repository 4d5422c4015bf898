/*
 * An actor that plays a one-off animation on the UI layer and is registered in the screens' shared
 * manager. By default it destroys itself when the animation ends, then runs onDestroyCallback.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

// This class is an Actor that plays an fx in
// the UI layer
public class UIEffect:Actor{
	public Callback onDestroyCallback;
	public bool autoDestroyOnEnd = true;

	public UIEffect(){
		UIBase.manager.add (this);
	}

	public override void start () {
		base.start ();
		// autoDestroyOnEnd is read here, so it must be set before start runs.
		if(autoDestroyOnEnd)renderComponent.animView.addEndCallback(new Callback(destroy));
	}

	public override void destroy () {
		base.destroy ();
		if (onDestroyCallback != null)onDestroyCallback.DoCallback ();
	}

	public override void update () {
		base.update ();
	}

	public static UIEffect createStaticUiFx (ModelFlashAnimation modelAnim,float x, float y) {
		UIEffect ret = new UIEffect ();
		ret.renderComponent = RenderComponent.addToActor (ret, UIBase.defaultUIContainer, modelAnim);
		ret.px = x;
		ret.py = y;
		ret.refresh ();
		return ret;
	}

	public static UIEffect createStaticUiFxOnMouseCursor (ModelFlashAnimation modelAnim) {
		// Mouse coordinates are truncated to whole units, e.g. 12.7 becomes 12.
		return createStaticUiFx (modelAnim,(int)KeyManager.GetMousePos ().x,(int)KeyManager.GetMousePos ().y);
	}
}
