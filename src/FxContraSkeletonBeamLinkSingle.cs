/*
 * One dot of a beam's dotted line, in the back effect layer. show changes visibility only while
 * the dot is not destroyed and has an animation loaded. refresh applies modelAnim, so the owner
 * sets it before refreshing.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxContraSkeletonBeamLinkSingle : Actor
{
	public ModelFlashAnimation modelAnim = ModelFlashAnimationEnum.FX_CONTRA_LINK_1_ANIM;
	public FxContraSkeletonBeamLinkSingle()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, modelAnim);
		show(true);
	}
	public void show(bool b)
	{
		if (!destroyed && renderComponent.animView.hasAnim())
		{
			renderComponent.animView.anim.visible = b;
		}
	}
	public override void refresh()
	{
		base.refresh();
		renderComponent.setAnim(modelAnim);
	}
}
