/*
 * Plays a full-screen video with a separate audio track and runs a callback when the video ends.
 * The static creators build an instance through the private constructor, which registers it with
 * UIBase.manager, and then fill in the file names. start attaches a VideoPlayer and an AudioSource
 * to the screen camera and plays both. When the player reports its loop point, EndReached removes
 * the VideoPlayer, and OnVideoEnd stops and removes the audio, runs the callback and destroys the
 * actor.
 */
using UnityEngine;
using System;

public class FullScreenVideo : Actor {
	private Callback endPlaybackCallback;
	public string fileName = "intro.mp4";
	private string audioFileName = "intro_audio";
	private float videoLength = 1;
	private UnityEngine.Video.VideoPlayer vidPlayer;
	private AudioSource audioSrc;

	private FullScreenVideo (Callback pEndPlaybackCallback = null) {
		UIBase.manager.add (this);
		endPlaybackCallback = pEndPlaybackCallback;
	}

	override public void destroy () {
		base.destroy ();
	}

	override public void start() {
		// Components are reused when the camera already carries them, so no duplicate player or
		// audio source is added.
		GameObject go = tk2dCamera.Instance.ScreenCamera.gameObject;

		vidPlayer = go.GetComponent<UnityEngine.Video.VideoPlayer> ();
		if (vidPlayer == null) {
			vidPlayer = go.AddComponent<UnityEngine.Video.VideoPlayer> ();
		}

		vidPlayer.enabled = true;
		vidPlayer.renderMode = UnityEngine.Video.VideoRenderMode.CameraFarPlane;
		vidPlayer.url = System.IO.Path.Combine(Application.streamingAssetsPath,fileName);
		vidPlayer.isLooping = false;
		// With isLooping false, loopPointReached marks the end of playback and drives the whole
		// teardown.
		vidPlayer.loopPointReached += EndReached;

		audioSrc = go.GetComponent<AudioSource> ();
		if (audioSrc == null) {
			audioSrc = go.AddComponent<AudioSource> ();
		}
		audioSrc.clip = Resources.Load<AudioClip> (audioFileName);
		audioSrc.loop = false;
		// Volume is read once from the music setting, so changes made during playback are not
		// applied.
		audioSrc.volume = MetaGameProgress.instance.metaOptions.metaOptionsSettings.musicVolume;
        audioSrc.bypassEffects = true;
        audioSrc.bypassListenerEffects = true;
		audioSrc.bypassReverbZones = true;
		audioSrc.spatialize = false;
		//Signal to start render process
		vidPlayer.Play();
		audioSrc.Play ();

		base.start();
	}

	override public void update() {
		base.update ();
	}

	void OnVideoEnd() {
		if(audioSrc != null) {
			audioSrc.Stop ();
			UnityEngine.Object.Destroy (audioSrc);
			audioSrc = null;
		}

		if(endPlaybackCallback != null) {
			endPlaybackCallback.call();
			// Cleared after the call so the callback cannot run a second time.
			endPlaybackCallback = null;
		}
		destroy ();
	}

	void EndReached(UnityEngine.Video.VideoPlayer vp)
	{
		UnityEngine.Object.Destroy (vp);
		vidPlayer = null;
		
		OnVideoEnd ();
	}

	/// <summary>
	/// The object initializer assigns its fields after the constructor has registered the actor;
	/// start then reads fileName and audioFileName from them.
	/// </summary>
	public static FullScreenVideo createVideo(Callback endPlaybackCallback, string filename, string audioFilename, float videoLength) {
		return new FullScreenVideo (endPlaybackCallback) {
			fileName = filename,
			audioFileName = audioFilename,
			videoLength = videoLength
		};
	}
	public static void createEldemexVideoToIntro() {
		Callback endCallback = new Callback (MainGame.instance.startFromIntro);

		createVideo (endCallback, "intro.mp4", "intro_audio", 10000);
	}
	public static void createEldemexVideoToRestartIntro() {
		Callback endCallback = new Callback (MainGame.instance.UnitTestIntro);

		createVideo (endCallback, "intro.mp4", "intro_audio", 10000);
	}
	public static FullScreenVideo createEldemexVideo(Callback endPlaybackCallback) {
		return createVideo (endPlaybackCallback, "intro.mp4", "intro_audio", 10000);
	}
	public static FullScreenVideo createEndingVideo() {
		return createEndingVideo (new Callback (toCredits));
	}
	public static FullScreenVideo createEndingVideo(Callback endPlaybackCallback) {
		return createVideo (endPlaybackCallback, "ending.mp4", "ending_audio", 116000);
	}
	static private void toCredits(){
		CreditsPartyScene.createParty ();
	}
}
