/*
 * A small square dot in the back effect layer at quarter scale. Each update it attacks
 * Hero.allCollisionEnemy with a 0.25 by 0.25 collision rectangle at its position and rotation.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class FxChaosGameDot : Spawn
{
	public FxChaosGameDot()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.ENEMY_SQUARE_ANIM);
		renderComponent.animView.setScale(0.25f);
	}
	public override void update()
	{
		base.update();
		CollisionRectangleComponent.attackTargets(this, Hero.allCollisionEnemy, px, py, 0.25f, 0.25f, renderComponent.animView.rotation);
	}
}
