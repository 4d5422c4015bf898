/*
 * Loops music between two positions in ms by jumping the spawn creator's music back whenever it
 * passes endLoop, and measures the loop in half-beats.
 */
using UnityEngine;



public class LogicLoopMusic : ActorComponent
{
	public LogicSpawnCreator logicSpawn;
	public float startLoop = 0;
	public float endLoop = 1000;

	public LogicLoopMusic(LogicSpawnCreator pLogicSpawn, float startLoopMs, float endLoopMs)
	{
		logicSpawn = pLogicSpawn;
		startLoop = startLoopMs;
		endLoop = endLoopMs;
	}

	public override void update()
	{
		base.update();

		if (logicSpawn == null)
		{
			return;
		}

		if (logicSpawn.sfxView.position >= endLoop)
		{			
			// The overshoot is kept: with start 768 and end 7680, a position of 7700 jumps to 788.
			float distEnd = logicSpawn.sfxView.position - endLoop;
			logicSpawn.putMusicTo(startLoop + distEnd);
		}
	}

	public void gotoStartLoop()
	{
		logicSpawn.putMusicTo(startLoop);
	}

	//DIST

	public float distFromBeginning()
	{
		return logicSpawn.sfxView.position - startLoop;
	}

	public float distFromEnd()
	{
		return endLoop - logicSpawn.sfxView.position;
	}

	public float loopLength()
	{
		return endLoop - startLoop;
	}

	public float getHalfBeatMs()
	{
		return loopLength() / 2.0f;
	}

	public float getDistNextHalfBeat()
	{
		float halfBeatLength = getHalfBeatMs();
		// Rounds up to the next half-loop boundary counted from startLoop. The loop 768..7680 has
		// a half of 3456; position 2000 is 1232 in, so the result is 3456.
		float distBegin = MathFlash.ceil( distFromBeginning() / halfBeatLength ) * halfBeatLength;
		return distBegin;
	}

	public float getDistUntilNextHalfBeat()
	{
		return getDistNextHalfBeat() - distFromBeginning();
	}
}
