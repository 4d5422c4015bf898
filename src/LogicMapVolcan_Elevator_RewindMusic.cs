/*
 * Rewinds the music and the game in timed phases. In phase 0 playback slows toward 0. After a wait
 * of 90, rewind enters phase 1, adds speed lines and constant shakes, and drives playback backward
 * toward -10. After a wait of 170, finishAnim restores normal speeds, destroys the enemy manager
 * and CheckPoint effects, calls callbackOnBack and removes this component. On every update, game
 * speed is derived from playback speed.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Elevator_RewindMusic : ActorComponent {

	public int phase;
	public int rollbackToPosition;
	public Callback callbackOnBack;
	public Callback callbackOnRewind;
	public UIEffect speedLine;
	public EffectShakeConstant shake;
	public EffectShakeConstant shakeLine;
	public int livesLeft;
	public JukeboxDynamicMusicComponent music;
	public bool showLives = true;
	private int numMaxLive = 3;


	public LogicMapVolcan_Elevator_RewindMusic (JukeboxDynamicMusicComponent pMusic) {
		music = pMusic;
		SlowDownMusic.putEverythingNotTimeBased();
	}

	public override void start () {
		base.start ();
		// Both waits start together, so finishAnim runs 80 after rewind.
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed (actor, rewind, 90);
		CallbackWaitEffect.addWaitCallFctToActorRelatedToGameSpeed (actor, finishAnim, 170);
	}

	void finishAnim () {
		if (destroyed) return;
		// Needs rewind to have run first, because shake, shakeLine and speedLine are created
		// there.
		shake.destroyAndRemoveFromActor();
		shakeLine.destroyAndRemoveFromActor();
		music.sfxViewDynamic.playbackSpeed = 1;
		GameSpeed.speed = 1;
		MainGame.instance.gameSceneManager.gameScene.enemyManager.destroy ();
        MainGame.instance.gameSceneManager.gameScene.fxManager.destroyAll(typeof(CheckPoint));

				if (callbackOnBack != null) callbackOnBack.call ();
		speedLine.destroy();
		destroyAndRemoveFromActor();
		UIEffect fxEnd = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_END_ANIM, 0, 0);
		fxEnd.renderComponent.animView.fps = 30;
		EffectShake.addToActor(CameraFlash.mainCamera, 50, 50);
	}

	void rewind () {
		phase = 1;
		speedLine = UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_SPEED_LINE_ANIM, 0, 0);
		speedLine.renderComponent.animView.anim.alpha = 0;
		shake = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera, 0, 0);
		shakeLine = EffectShakeConstant.addToActorConstant(speedLine, 0, 0);
		if (callbackOnRewind != null) callbackOnRewind.call();
	}

    public override void update()
    {
        base.update();
		if(music == null)	return;
		if (phase == 0) {
			if (music.sfxViewDynamic.playbackSpeed > 0) {
				music.sfxViewDynamic.playbackSpeed -= 0.01f;
			}
		} else if (phase == 1) {
			// Playback keeps dropping until it passes -10.
			if (music.sfxViewDynamic.playbackSpeed > -10) {
				// With numMaxLive 3, livesLeft of 2 or less drops playback by 0.03 per update, and
				// 3 or more by 0.01.
				if (livesLeft <= numMaxLive - 3) {
					music.sfxViewDynamic.playbackSpeed -= 0.03f;
				}
				else if (livesLeft <= numMaxLive - 1) {
					music.sfxViewDynamic.playbackSpeed -= 0.03f;
				}
				else {
					music.sfxViewDynamic.playbackSpeed -= 0.01f;
				}
				// The speed lines fade in by 0.1 per update until fully opaque.
				if(!speedLine.destroyed)	if (speedLine.renderComponent.animView.anim.alpha < 1) speedLine.renderComponent.animView.anim.alpha += 0.1f;
			}
		} else if (phase == 2) {
			// Rises by 0.5 per update. From -10 it reaches 1 after 22 updates, and the next update
			// finishes.
			if (music.sfxViewDynamic.playbackSpeed < 1) {
				music.sfxViewDynamic.playbackSpeed += 0.5f;
			} else {
				finishAnim();
			}
		}

		// Between 0 and 1, game speed is the square root of playback; for example, 0.25 gives 0.5.
		// Below 0 it is twice playback, so -10 gives -20. At exactly 0, or at 1 and above, game
		// speed is left unchanged.
		var percent = music.sfxViewDynamic.playbackSpeed;
		if (percent < 1 && percent > 0) {
			GameSpeed.speed = MathFlash.sqrt(percent);
		}

		else if (percent < 0)
		{
			GameSpeed.speed = percent * 2;
		}

    }

	public static LogicMapVolcan_Elevator_RewindMusic addToActor (Actor actor,Callback c, JukeboxDynamicMusicComponent music) {
		LogicMapVolcan_Elevator_RewindMusic logic = new LogicMapVolcan_Elevator_RewindMusic(music);
		logic.callbackOnBack = c;
		// Starts at 3 lives, equal to numMaxLive, so phase 1 slows by 0.01 unless livesLeft is
		// lowered.
		logic.livesLeft = 3;
		actor.addComponent(logic);
		return logic;
	}

	public static void putEverythingNotTimeBased()
    {
		putActorNotTimeBased (MainGame.instance.gameSceneManager.gameScene.enemyManager.actorList);
	}

	/// <summary>
	/// For each enemy that has a renderer, turns off time-based animation, lets it drive child
	/// timelines recursively and stops callback checks.
	/// </summary>
	public static void putActorNotTimeBased (VectorFlash<Actor> actorList) {
		for (int i = 0; i < actorList.length; i++) {
			Actor a = actorList [i];
			if (a.renderComponent != null) {
				a.renderComponent.animView.timeBased = false;
				a.renderComponent.animView.controlChildrenTimeLineRecursively = true;
				a.renderComponent.animView.checkCallback = false;
			}
		}
	}

}
