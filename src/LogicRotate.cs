using UnityEngine;
/// <summary>
/// Spins the actor's animation a fixed amount per update, scaled by the game speed.
/// </summary>
public class LogicRotate : ActorComponent
{
	public float rotateSpeed = 15f;

	public LogicRotate()
	{
	}

	public override void update()
	{
		base.update();
		actor.renderComponent.animView.rotation += rotateSpeed * GameSpeed.getSpeed();
	}

	public void rotate(float n)
	{
		// A one-off turn that is not scaled by the game speed.
		actor.renderComponent.animView.rotation += n;
	}

	public static LogicRotate addToActor(Actor actor)
	{
		LogicRotate logicRotate = new LogicRotate();
		actor.addComponent(logicRotate);
		return logicRotate;
	}
}
