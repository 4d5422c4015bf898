/// <summary>
/// Owns a TweenNumberComponent that starts at 1 and adds it to the actor on start. Each update
/// copies the tween's value into the music's playback speed and, when autoSyncGameSpeed is set,
/// into GameSpeed.speed.
/// </summary>
public class LogicTweenMusic : ActorComponent{

	public JukeboxDynamicMusicComponent music;
	public TweenNumberComponent tween;

	public bool autoSyncGameSpeed;
	public LogicTweenMusic(JukeboxDynamicMusicComponent pMusic){
		music = pMusic;
		tween = new TweenNumberComponent ();
		tween.gotoValue = 1;
		tween.value = 1;
	}

	public override void start(){
		base.start ();
		actor.addComponent (tween);
	}

	public override void destroy(){
		base.destroy ();
		if (tween != null) {
			tween.destroyAndRemoveFromActor ();
		}
	}

	public override void update(){
		base.update ();

		music.sfxViewDynamic.playbackSpeed = tween.value;

		if (autoSyncGameSpeed)
			GameSpeed.speed = tween.value;
	}
}
