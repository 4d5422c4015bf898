/// <summary>
/// Stores a screen side and the matching angle in degrees: left 0, up 90, right 180, down 270. New
/// instances start on the left.
/// </summary>
public class LogicSetOnSides : ActorComponent {
	public int angle;
	public ModelSide modelSide;
	public LogicSetOnSides() {
		setFromModel(ModelSideEnum.LEFT);
	}
	public void setFromModel(ModelSide m) {
		modelSide = m;
		// A side whose id matches none of the four is still stored, but the angle stays unchanged.
		if (m.id == ModelSideEnum.LEFT.id) {
			setOnLeft();
		}
		if (m.id == ModelSideEnum.RIGHT.id) {
			setOnRight();
		}
		if (m.id == ModelSideEnum.UP.id) {
			setOnTop();
		}
		if (m.id == ModelSideEnum.DOWN.id) {
			setOnBottom();
		}
	}
	public void setOnRight() {
		angle = 180;
	}
	public void setOnLeft() {
		angle = 0;
	}
	public void setOnTop() {
		angle = 90;
	}
	public void setOnBottom() {
		angle = 270;
	}
	public static LogicSetOnSides addToActor(Actor actor) {
		LogicSetOnSides c = new LogicSetOnSides();
		actor.addComponent(c);
		return c;
	}
}
