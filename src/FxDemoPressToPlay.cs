/*
 * Shows the demo "press to play" animation in the UI layer above the game at (640, 0) and binds a
 * tutorial button view to its pressXMc child.
 */
using Assets.src.com.jsb.effect;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxDemoPressToPlay : GameEffect {
	
	public FxDemoPressToPlay ():base() {
		renderComponent = RenderComponent.addToActor (this,DefaultMainGame.UI_CONTAINER_ABOVE,ModelFlashAnimationEnum.FX_DEMO_PRESS_TO_PLAY_UI_ANIM);
        this.px = 640;
        this.py = 0;
        new ViewButtonTuto(this, this.pressXMc);
        this.refresh ();
	}
	
	public flash.display.MovieClip pressXMc {
		get {
			return renderComponent.animView.anim.getChildByName("pressXMc") as flash.display.MovieClip;
		}
	}
}
