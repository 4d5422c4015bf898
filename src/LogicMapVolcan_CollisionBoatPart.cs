/// <summary>
/// Checks each child of its clip against the boat, comparing squared distance with a radius of 30
/// squared (900), so no square root is needed. On contact it calls getHitByEnemy with the x offset.
/// It also hides children that are outside the screen bounds. A child's position is its own offset
/// plus its clip's offset plus the parent's pos.
/// </summary>
class LogicMapVolcan_CollisionBoatPart : ActorComponent {

	private MovieClip visual;
	private Boat boat;
	private LogicMapVolcan_CollisionBoat logic;
	private float dist;

	public LogicMapVolcan_CollisionBoatPart (LogicMapVolcan_CollisionBoat pLogic, MovieClip pDisplayObject) {
		visual = pDisplayObject;
		logic = pLogic;
		boat = logic.logicMapVolcan_Entry.boat;
	}

    public override void start()
    {
        base.start();
		dist = 30;
		dist *= dist;
    }

    public override void update()
    {
        base.update();

        {
			DisplayObject qw;
			for (int p = 0; p < visual.numChildren; p++) {
				qw = visual.getChildAt(p);
				checkCollWith(qw);
				qw.visible = LogicDestroyOutsideOfCamBounds.isOutsideOfScreen(visual.x + qw.x + logic.pos.x, visual.y + qw.y + logic.pos.y, 10, 100)? false : true;
			}
        }
    }

    void checkCollWith (DisplayObject displayObject) {
        float deltaX = visual.x + displayObject.x + logic.pos.x - boat.px;
		float deltaY = visual.y + displayObject.y + logic.pos.y - boat.py;
		float dist = deltaX*deltaX + deltaY*deltaY;
		if (dist < this.dist) {
			boat.getHitByEnemy(deltaX);
		}
	}

}
