/*
 * Bends dynamic music speed from speedStart back to normal. An ease-out tween moves from
 * speedStart toward 1, and each update copies its value to the playback speed. Reaching the target
 * removes this component, which also removes the tween and runs callbackOnEnd.
 */
using UnityEngine;
using Assets.src.com.jsb.effect;

public class LogicGlitchMusic : ActorComponent {
	public JukeboxDynamicMusicComponent music;
	public float speedStart = 10;
	public TweenEaseOutNumberComponent tween;

	public Callback callbackOnEnd;

	public LogicGlitchMusic (JukeboxDynamicMusicComponent pMusic) {
		music = pMusic;
		tween = new TweenEaseOutNumberComponent();
		tween.gotoValue = 1;
		tween.ease = 0.1f;
	}

	public override void start () {
		base.start ();
		tween.value = speedStart;
		
		tween.callbackOnReach = new Callback (hasFinished);
		this.actor.addComponent (tween);
	}

	public override void destroy () {
		base.destroy ();

		if (tween != null) {
			tween.destroyAndRemoveFromActor();
		}

		if (callbackOnEnd != null) {
            callbackOnEnd.call ();
		}

	}
	
	void hasFinished () {
		destroyAndRemoveFromActor ();
	}

	public override void update () {
		base.update ();
		music.sfxViewDynamic.playbackSpeed = tween.value;
	}
}
