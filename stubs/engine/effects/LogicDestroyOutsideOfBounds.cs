// Stands in for the engine's LogicDestroyOutsideOfBounds: destroys its actor once it is outside the bounds rectangle.
using Assets.Plugins.jalvelixEngine.utils;

public class LogicDestroyOutsideOfBounds : ActorComponent {
	public Rectangle bounds = new Rectangle(0, 0, 0, 0);

	public LogicDestroyOutsideOfBounds() {
	}

	public override void update() {
		base.update();
		bool inside = actor.px >= bounds.x && actor.px <= bounds.x + bounds.width && actor.py >= bounds.y && actor.py <= bounds.y + bounds.height;
		if (!inside) actor.destroy();
	}

	public static LogicDestroyOutsideOfBounds addToActor(Actor actor, Rectangle bounds) {
		LogicDestroyOutsideOfBounds logic = new LogicDestroyOutsideOfBounds();
		logic.bounds = bounds;
		actor.addComponent(logic);
		return logic;
	}
}
