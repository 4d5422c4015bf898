/*
 * Actor that plays the autosave icon animation in the default UI container.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class AutoSaveIcon : Actor {
	public AutoSaveIcon() {
		renderComponent = RenderComponent.addToActor(this, UIBase.defaultUIContainer, ModelFlashAnimationEnum.UI_AUTOSAVEICON_ANIM);
	}
}
