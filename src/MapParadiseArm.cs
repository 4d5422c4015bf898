/*
 * Boss arm effect that falls with gravity through the camera view. Once it is outside the view it
 * is moved 100 above the view's top and sent down again. While inside the view it hits the hero
 * collisions every update when autoAttack is set.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class MapParadiseArm : Actor
{
	private ActorMapLogic actorGame;

	public bool autoAttack = true;

	public MapParadiseArm(ActorMapLogic pActorGame)
	{
		this.actorGame = pActorGame;
		MainGame.instance.gameSceneManager.gameScene.fxManager.add(this);
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.enemyVisual, ModelFlashAnimationEnum.BOSS_1_ARM_ANIM);
		this.renderComponent.animView.rotation = 90f;
		this.physicComponent = PhysicComponent.addToActor(this);
		// It starts at vy 10 and accelerates by 1 each step, and every respawn resets it to 10 so
		// each pass begins at the same speed.
		this.physicComponent.vy = 10f;
		this.physicComponent.gravY = 1f;
	}

	public override void update()
	{
		base.update();
		if (!CameraFlash.mainCamera.isInFieldOfVIew(this, 0, 500))
		{
			this.py = CameraFlash.mainCamera.boundsFOV.top - 100f;
			this.physicComponent.vy = 10f;
		}
		else if (this.autoAttack)
		{
			this.attack();
		}
	}

	public void attack()
	{
		// The attack is a circle of 50 at the arm's position against all of the game's hero
		// collisions.
		CollisionCircleComponent.attackTargets(this, this.actorGame.allCollisionHero, this.px, this.py, 50f, 0f, -300f);
	}
}
