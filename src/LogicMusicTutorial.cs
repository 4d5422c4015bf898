/*
 * Drives the tutorial music. startMusic loops 768..7680 ms on the spawn creator, and setMusicTo
 * moves the loop window to the section for the number of triangles collected. update advances the
 * checkpoint through the section after the last listed start. onCollectTriangle times an effect, a
 * sound and a callback to the next half-beat. setMusicTo needs startMusic to have run, because it
 * reads logicLoopMusic unguarded.
 */
using UnityEngine;


public class LogicMusicTutorial : ActorComponent
{
	public LogicSpawnCreator logicEnemyCreator;
	public LogicLoopMusic logicLoopMusic;
	public ActorTutorialLevelLogic actorTutorialLevelLogic;

	public LogicMusicTutorial(ActorTutorialLevelLogic pActorTutorialLevelLogic)
	{
		actorTutorialLevelLogic = pActorTutorialLevelLogic;
		logicEnemyCreator = actorTutorialLevelLogic.logicEnemyCreator;
	}

	public override void start()
	{
		base.start();

	}

	public void startMusic()
	{
		logicLoopMusic = actor.addComponent(new LogicLoopMusic(logicEnemyCreator, 768, 7680)) as LogicLoopMusic;
		logicEnemyCreator.play();
		logicEnemyCreator.enabled=true;
		logicEnemyCreator.logicLoop = logicLoopMusic;
	}

	public void onCollectTriangle(GameEffect fx, Callback callback)
	{
		float distUntil = 2000;

		if (logicLoopMusic!=null)
		{
			distUntil = logicLoopMusic.getDistUntilNextHalfBeat();	
		}

		// With no loop the wait stays 2000, so the half-beat branch below never reads a null loop.
		float waitTime = distUntil;

		if (waitTime<500)
		{
			waitTime = waitTime + logicLoopMusic.getHalfBeatMs();
		}

		float animTimeFrames = 270.0f/0.12f;
		// fps is inversely proportional to the wait: 2250 / 1125 * 60 gives 120.
		fx.renderComponent.animView.fps = (animTimeFrames / waitTime) * 60;


		//PLAY SOUND
		int enterFrame = MathFlash.floorInt(waitTime / 1000f * 60);
		float hexOffset = 4100;

		JukeboxSfxComponent sound = JukeBox.playSound(ModelSoundEnum.SFX_HEX_LEVEL_COMPLETE_TUTO);
		sound.sfxView.volume = 0;
		sound.sfxView.refresh();
		sound.fadeTo(1, enterFrame);
		// Starting at 4100 minus the wait puts the sound's 4100 mark at the moment the callback
		// fires.
		sound.sfxView.startTime = (hexOffset - waitTime);
		sound.sfxView.stop();
		sound.sfxView.play();



		Assets.src.com.jsb.effect.CallbackTimerEffect.addWaitCallbackToActor(actor, callback, waitTime, true);
	}

	public override void update()
	{
		base.update();


		int lastCheckPoint = startLoops[startLoops.length - 1];
		// Past the last listed start, the checkpoint jumps to 126000 once the music passes it.
		// After that it steps forward 6932 each time the music passes the next one, e.g. from
		// 126000 to 132932.
		if (actorTutorialLevelLogic.logicCheckPoint.lastCheckPoint == lastCheckPoint)
		{
			if (logicEnemyCreator.sfxView.position >= 126000)
			{
				actorTutorialLevelLogic.logicCheckPoint.lastCheckPoint = 126000;
			}
		}
		else if (actorTutorialLevelLogic.logicCheckPoint.lastCheckPoint >= 126000)
		{
			if (logicEnemyCreator.sfxView.position >= actorTutorialLevelLogic.logicCheckPoint.lastCheckPoint + 6932)
			{
				actorTutorialLevelLogic.logicCheckPoint.lastCheckPoint = actorTutorialLevelLogic.logicCheckPoint.lastCheckPoint + 6932;
			}
		}

	}

	public void setMusicTo(int numTriangleCollected)
	{
		if (numTriangleCollected >= startLoops.Length)
		{
			return;
		}

		if (logicLoopMusic.destroyed)
		{
			return;
		}

		int startLoop = startLoops[numTriangleCollected];
		logicLoopMusic.startLoop = startLoop;
		int beatLength = 6932;
		logicLoopMusic.endLoop = startLoop + beatLength;
		logicLoopMusic.gotoStartLoop();

		// The last section is not looped, so the music plays on past it.
		if (numTriangleCollected >= startLoops.length - 1)
		{
			logicLoopMusic.destroyAndRemoveFromActor();
		}
		
	}

	static public VectorFlash<int> startLoops = new VectorFlash<int>(new int[]{
		768,
		7726,
		14606,
		28452,
		35379,
		42307,
		56171,
		70000,
		111568
	});

	public int getLoopStart(int n)
	{
		return startLoops[n];
	}
}
