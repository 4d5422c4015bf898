/*
 * Keeps the collision parts created through addCol and updates them itself, but only while the
 * map's navigation logic is enabled. When a part comes within range, getHitByEnemy checks that
 * this component is enabled and then crashes the player through LogicPlayerCrashFromLava, using
 * the last node navigated to.
 */
using System;

public class LogicMapIndustry_CollisionWithEnemies : ActorComponent
{
	public LogicMap logicMap;

	private VectorFlash<LogicMapIndustry_CollisionPart> allCols = new VectorFlash<LogicMapIndustry_CollisionPart>();

	public LogicMapIndustry_CollisionWithEnemies(LogicMap pLogicMap)
	{
		this.logicMap = pLogicMap;
	}

	public LogicMapIndustry_CollisionPart addCol(DisplayObject mc)
	{
		LogicMapIndustry_CollisionPart logicMapIndustry_CollisionPart = new LogicMapIndustry_CollisionPart(this, mc);
		this.allCols.push(logicMapIndustry_CollisionPart);
		return logicMapIndustry_CollisionPart;
	}

	public override void update()
	{
		base.update();
		// With navigation off, no part is checked, so no hit can start.
		if (!this.logicMap.logicNavigateInMap.enabled)
		{
			return;
		}
		for (int i = 0; i < this.allCols.length; i++)
		{
			this.allCols[i].update();
		}
	}

	internal void getHitByEnemy(LogicMapIndustry_CollisionPart logicMapIndustry_CollisionPart)
	{
		// Parts keep reporting hits each frame they overlap; while this component is disabled,
		// those reports are dropped here.
		if (!this.enabled)
		{
			return;
		}
		LogicPlayerCrashFromLava logicPlayerCrashFromLava = new LogicPlayerCrashFromLava(this.logicMap, this.logicMap.logicNavigateInMap.lastNode, new System.Action(this.onLandedAfterCrash));
		logicPlayerCrashFromLava.CrashPlayer();
	}

	private void onLandedAfterCrash()
	{
	}
}
