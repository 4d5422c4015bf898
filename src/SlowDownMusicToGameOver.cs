/*
 * Component that lowers the music's playback speed by speed each update, copies it into
 * GameSpeed.speed, and calls callbackOnBack once it is no longer above zero.
 */
using Assets.Plugins.Eldemex;

public class SlowDownMusicToGameOver : ActorComponent {
	public Callback callbackOnBack;
	public JukeboxDynamicMusicComponent music;
	public float speed = 0.005f;

	public SlowDownMusicToGameOver(JukeboxDynamicMusicComponent pMusic) {
		this.music = pMusic;
	}

	public override void start() {
		base.start();
		// With the default 0.005, ticksMax is 200, so the music fade is given 500 ticks.
		int ticksMax = (int) (1f / speed);
		this.music.fadeToDestroy((int) (ticksMax * 2.5f));

	}

	void callCallbackAndDestroy() {
		if (this.callbackOnBack != null) {
			this.callbackOnBack.call();
			this.destroyAndRemoveFromActor();
		}
	}

	public override void update() {
		base.update();
		if (music == null) return;

		if (this.music.sfxViewDynamic.playbackSpeed > 0) {
			this.music.sfxViewDynamic.playbackSpeed -= speed;
		} else {
			this.callCallbackAndDestroy();
		}

		// GameSpeed follows the music on every update, including the one that reaches zero.
		GameSpeed.speed = music.sfxViewDynamic.playbackSpeed;
	}

	public static SlowDownMusicToGameOver addToActor(Actor actor, JukeboxDynamicMusicComponent music) {
		SlowDownMusicToGameOver comp = new SlowDownMusicToGameOver(music);
		actor.addComponent(comp);
		return comp;	
	}

}
