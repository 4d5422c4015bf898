/*
 * A still effect enemy that registers with the enemy manager. It plays the explosion star
 * animation at a random spot at least 200 units inside the camera bounds and destroys itself when
 * the animation ends.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class ExplosionStar : Spawn
{
	public ExplosionStar()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.ENEMY_EXPLOSION_STAR_ANIM);
		physicComponent = PhysicComponent.addToActor(this);
		physicComponent.vx = 0f;
		physicComponent.vy = 0f;
		physicComponent.gravY = 0f;
		setRandomPos();
		// The end callback ties the actor's lifetime to one play of its animation.
		renderComponent.animView.addEndCallback(new Callback(destroy));
	}
	public override void setRandomPos()
	{
		// x and y draw from metaSpawn indices 0 and 100, so they use separate random values.
		px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 0), 200);
		py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(metaSpawn, 100), 200);
	}
}
