/*
 * Finds numbered decoration clips in a map animation, wraps each in a gear or saw controller, and
 * passes every music beat to them and to any registered jump wheels. Children are looked up by
 * name, as "deco0", "deco1" and so on, and "saw0", "saw1" and so on, until the first missing
 * index. Saw clips that contain a "pistonMc" child also get a collision part on the shared
 * collision component, so the piston can hit the hero. The owning map calls onBeat.
 */
using System.Runtime.CompilerServices;

public class LogicMapIndustry_DecoSyncWithMusicIndustry
{
	private LogicMap logicMapIndustry;

	private MovieClip visual;

	private LogicMapIndustry_CollisionWithEnemies logicCol;

	private VectorFlash<LogicMapIndustryDeco_Gear> allGears = new VectorFlash<LogicMapIndustryDeco_Gear>();

	private VectorFlash<LogicMapIndustryDeco_Saw> allSaw = new VectorFlash<LogicMapIndustryDeco_Saw>();

	private VectorFlash<JumpWheel> allWheels = new VectorFlash<JumpWheel>();

	public LogicMapIndustry_DecoSyncWithMusicIndustry(LogicMap logicMapIndustry_Entry, LogicMapIndustry_CollisionWithEnemies pLogicCol)
	{
		this.logicMapIndustry = logicMapIndustry_Entry;
		this.logicCol = pLogicCol;
		this.visual = this.logicMapIndustry.actor.renderComponent.animView.anim;
		// The map's own animation is scanned here; createAllGears can be called again on other
		// clips to append more gears.
		this.createAllDeco();
	}

	public void createAllDeco()
	{
		this.createAllGears(this.visual);
		this.createAllSaw(this.visual);
	}

	public void addWheel(JumpWheel pWheel)
	{
		this.allWheels.push(pWheel);
	}

	public void createAllSaw(MovieClip parent)
	{
		int index = 0;
		string childName = "saw" + index;
		DisplayObject child = ((DisplayObjectContainer)parent).getChildByName(childName);
		MovieClip movieClip = child as MovieClip;
		// The scan stops at the first gap or non-MovieClip: with saw0, saw1 and saw3 present, only
		// saw0 and saw1 are created.
		while (movieClip != null)
		{
			this.createSaw(movieClip);
			index++;
			childName = "saw" + index;
			child = ((DisplayObjectContainer)parent).getChildByName(childName);
			movieClip = (child as MovieClip);
		}
	}

	public void createAllGears(MovieClip parent)
	{
		int index = 0;
		string childName = "deco" + index;
		DisplayObject child = ((DisplayObjectContainer)parent).getChildByName(childName);
		MovieClip movieClip = child as MovieClip;
		while (movieClip != null)
		{
			this.createGear(movieClip);
			index++;
			childName = "deco" + index;
			child = ((DisplayObjectContainer)parent).getChildByName(childName);
			movieClip = (child as MovieClip);
		}
	}

	private LogicMapIndustryDeco_Saw createSaw(MovieClip displayObject)
	{
		LogicMapIndustryDeco_Saw logicMapIndustryDeco_Saw = new LogicMapIndustryDeco_Saw(this.logicMapIndustry.actor, displayObject);
		// Uses the count before the push: saw0 gets true, saw1 false, saw2 true, so neighbouring
		// saws alternate.
		logicMapIndustryDeco_Saw.firstBeat = (this.allSaw.length % 2 == 0);
		this.checkToAddCol(displayObject);
		this.allSaw.push(logicMapIndustryDeco_Saw);
		return logicMapIndustryDeco_Saw;
	}

	private void checkToAddCol(MovieClip displayObject)
	{
		// Without a collision component, saws are only decoration.
		if (this.logicCol == null)
		{
			return;
		}
		DisplayObject piston = ((DisplayObjectContainer)displayObject).getChildByName("pistonMc");
		if (piston == null)
		{
			return;
		}
		this.logicCol.addCol(piston);
	}

	/// <summary>
	/// Gears, then saws, then wheels, each in the order they were added.
	/// </summary>
	public void onBeat()
	{
		for (int i = 0; i < this.allGears.length; i++)
		{
			this.allGears[i].onBeat();
		}
		for (int i = 0; i < this.allSaw.length; i++)
		{
			this.allSaw[i].onBeat();
		}
		for (int i = 0; i < this.allWheels.length; i++)
		{
			this.allWheels[i].onBeat();
		}
	}

	private LogicMapIndustryDeco_Gear createGear(MovieClip displayObject)
	{
		LogicMapIndustryDeco_Gear logicMapIndustryDeco_Gear = new LogicMapIndustryDeco_Gear(this.logicMapIndustry.actor, displayObject);
		this.allGears.push(logicMapIndustryDeco_Gear);
		return logicMapIndustryDeco_Gear;
	}
}
