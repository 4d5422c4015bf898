/*
 * Builds one collision part for each child clip of the visual at start. Each update refreshes pos
 * to the visual's global origin and then updates every part. All of this is skipped while the
 * boat's control is disabled.
 */
using UnityEngine;

public class LogicMapVolcan_CollisionBoat : ActorComponent {

	public LogicMapVolcan_Entry logicMapVolcan_Entry;
	private MovieClip visual;
	private VectorFlash<LogicMapVolcan_CollisionBoatPart> allCols = new VectorFlash<LogicMapVolcan_CollisionBoatPart> ();
	public Point pos = new Point();

	public LogicMapVolcan_CollisionBoat (LogicMapVolcan_Entry pLogicMapVolcan_Entry, MovieClip pVisual) {
		logicMapVolcan_Entry = pLogicMapVolcan_Entry;
		visual = pVisual;
	}

    public override void start()
    {
        base.start();
		calculatePos ();
		for (int i = 0; i < visual.numChildren; i++) {
			LogicMapVolcan_CollisionBoatPart newCol = new LogicMapVolcan_CollisionBoatPart (this, visual.getChildAt (i) as MovieClip);
			newCol.start ();
			allCols.push (newCol);
		}
    }

	private void calculatePos () {
		pos.x = 0;
		pos.y = 0;
		// Parts add their own offsets to pos, so pos must be recomputed before they update.
		pos = FlashUtils.localToGlobal(visual, pos);
	}

    public override void update()
    {
        base.update();
		if (logicMapVolcan_Entry.boat.boatControl.enabled == false) return;
		calculatePos ();
		for (int i = 0; i < allCols.length ; i++) {
			allCols[i].update ();
		}
	}

}
