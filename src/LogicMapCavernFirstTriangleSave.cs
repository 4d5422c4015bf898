/*
 * Plays the cutscene in which the big triangle breaks free once the CAVERN_5 song is newly
 * completed. checkNewlyComplete starts the break animation, and its end callback AfterBreak starts
 * the fly animation and schedules sounds, shakes, a throw effect and light scaling on its frames.
 * Near the end, FlyTransition fades into an FxPreParadise scene whose completion fades back to the
 * map and starts the cage's last-part animation; the fly animation's end leaves the triangle on
 * its last frame. refresh jumps to that final state when the song is already completed, and
 * destroy releases the effects this component created.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
using UnityEngine;
public class LogicMapCavernFirstTriangleSave : LogicCompleteNode
{
	private LogicMapCavern logicMapCavern;
	private MovieClip parent;
	private FxPreParadise fxPreParadise;
	private GameEffect firstTriangleVisual;
	private LogicCamFollowMovieClip logicCam;
	private LogicThrowShitAllOverTutoBoss logicThrowShit;
	private TriangleParticuleComponent triangleParticle;
	private EffectShakeConstant shakeComponent;
	private JukeboxSfxComponent sfxRoots;
	/// <summary>
	/// Separate actor that carries the particle effect and a LogicFollowMovieClip tracking
	/// triangleParticlePos.
	/// </summary>
	private Actor triangleParticleActor;

	public LogicMapCavernFirstTriangleSave(MovieClip i_parent, LogicMapCavern i_LogicMapCavern)
	{
		this.parent = i_parent;
		this.logicMapCavern = i_LogicMapCavern;
		this.firstTriangleVisual = GameEffect.createFx(this.parent, ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_SAVE_IDLE, 0f, 0f);
		this.logicCam = this.logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(this.camFollowMc)) as LogicCamFollowMovieClip;
		this.logicCam.enabled = false;
		this.triangleParticleActor = new GameEffect();

	}

	public override void destroy ()
	{
		base.destroy();
		if (this.firstTriangleVisual != null) {
			this.firstTriangleVisual.destroy();
		}
		if (this.fxPreParadise != null) {
			this.fxPreParadise.destroy();
		}
		if (this.sfxRoots != null) {
			this.sfxRoots.destroy();
		}
		if (this.logicThrowShit != null) {
			this.logicThrowShit.destroyAndRemoveFromActor();
		}
		if (this.triangleParticleActor != null) {
			this.triangleParticleActor.destroy();
		}
	}

	public override void refresh ()
	{
		base.refresh();
		MetaMapNode nodeOfSong = this.logicMapCavern.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.CAVERN_5);
		// Only completion matters here; the scene is then shown resting on the last frame of the
		// fly animation.
		if (nodeOfSong.metaSongProgress.isCompleted()) {
			this.FinishTransition();
		}
	}

	public override void checkNewlyComplete ()
	{
		base.checkNewlyComplete();
		
		MetaMapNode nodeOfSong = this.logicMapCavern.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.CAVERN_5);
		// When canFastSkip holds, the cutscene is not started.
		if (this.canFastSkip()) {
		} else if (nodeOfSong.metaSongProgress.isNewlyCompleted()) {
			this.firstTriangleVisual.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_SAVE_BREAK);
			MovieClip anim = this.firstTriangleVisual.renderComponent.animView.anim;
			// The callback lives on the fxMap actor but counts frames of the break animation;
			// frame 105 plays the unlock hit and a camera shake.
			LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback(this.onBreakCage),  105, anim);
			this.firstTriangleVisual.renderComponent.animView.addEndCallback(new Callback(this.AfterBreak));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicCam.visual = this.camFollowMc;
			this.logicCam.enabled = true;
			// Diamonds stay hidden until AfterTriangleAnimation shows them again.
			logicMapCavern.logicAmbienceGameplay.logicDiamondGroup.show(false);

		}
	}

	private void onBreakCage ()
	{

		JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_UNLOCK_HIT);
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 25, 25);
	}

	/// <summary>
	/// Needs both a debug build and LogicMapCavern.DEBUG_FastLastCage.
	/// </summary>
	private bool canFastSkip ()
	{
		if (!VersionInfo.isDebug) {
			return false;
		}
		if (!LogicMapCavern.DEBUG_FastLastCage) {
			return false;
		}
		return true;
	}

	private void AfterBreak()
	{
		this.firstTriangleVisual.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_SAVE_FLY);
		MovieClip anim = this.firstTriangleVisual.renderComponent.animView.anim;
		// FlyTransition starts 120 frames before the end; a 1200-frame fly animation triggers it
		// at frame 1080.
		this.firstTriangleVisual.renderComponent.animView.addCallbackOnFrame(new Callback(this.FlyTransition), anim.totalFrames - 120);
		this.firstTriangleVisual.renderComponent.animView.addEndCallback(new Callback(this.EndAnimation));
		this.logicCam.visual = this.camFollowMc;
		this.logicCam.enabled = true;
		this.logicMapCavern.logicCamStatic.enabled = false;
		this.logicMapCavern.actorMapLogic.cameraLogic.enabled = false;
		this.logicMapCavern.actorMapLogic.cameraLogic.follow.enabled = false;
		// Ambient music fades out here and back in at AfterFadeBackToMap.
		this.logicMapCavern.logicMusic.logicMusicAmbience.fadeTo(0f, 120);
		this.logicMapCavern.logicCamBreath.stopBreath();
		// In frame order: throw effect at 620, constant shake at 621, turning sound at 630, its
		// stop at 855, light growth at 860 and shake end at 1077. anim is the fly animation set
		// above.
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback(this.startThrowShit), 620, anim);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_TURNING), 630, anim);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_TURNING_STOP), 855, anim);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback(this.Shake), 621, anim);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback(this.EndShake), 1077, anim);
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapCavern.actorMapLogic.fxMap, new Callback(this.scaleUpLight), 860, anim);
		this.playSound(ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_APPEAR);
		// Kept so AfterTriangleAnimation can fade it out, or destroy can stop it.
		this.sfxRoots = JukeBox.playSound(ModelSoundEnum.ID_SFX_MYSTERY_3);
		// The platform jumps to its completed frame without closing links.
		this.logicMapCavern.LogicMapCavernFirstTrianglePlatformFall.quickToCompleted();

		this.triangleParticleActor.addComponent(new LogicFollowMovieClip(this.triangleParticlePos));
		this.triangleParticlePos.visible = false;
		// The light shrinks to 0.75 now and grows to 1.25 at frame 860.
		this.logicMapCavern.logicMapCavernLight.setScaleWithEase(0.75f);
		this.StartParticule();
	}

	private void playSound (ModelSound sfx)
	{
		JukeBox.playSound(sfx);
	}

	private void scaleUpLight ()
	{
		this.logicMapCavern.logicMapCavernLight.setScaleWithEase(1.25f);
	}

	private void startThrowShit ()
	{
		this.logicThrowShit = new LogicThrowShitAllOverTutoBoss();
		this.actor.addComponent(this.logicThrowShit);
	}

	private void Shake()
	{
		// Stored so EndShake can remove it.
		this.shakeComponent = EffectShakeConstant.addToActorConstant(CameraFlash.mainCamera.actorForTransform, 2, 2);
	}

	private void EndShake()
	{
		if (this.shakeComponent != null ) {
			this.shakeComponent.destroyAndRemoveFromActor();
            this.shakeComponent = null;
		}
		// The constant shake is replaced by a one-off shake with fade speeds of 0.95, and the
		// throw effect is disabled.
		EffectShake eff =  EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 10f, 10f);
		eff.speedFadeX = 0.95f;
		eff.speedFadeY = 0.95f;
		if (this.logicThrowShit != null) {
			this.logicThrowShit.enabled = false;
		}
	}

	private void StartParticule()
	{
		this.triangleParticle = TriangleParticuleComponent.addToActor(this.triangleParticleActor);
	}

	private void FlyTransition()
	{
		EffectFlashColorFadeIn.create(0, 90, new Callback(this.FadeInComplete));
		this.logicMapCavern.logicCamBreath.startBreath();
	}

	private void FadeInComplete()
	{
		EffectFlashColor.create(0, 60);
		// The paradise scene is placed at the camera follow actor's position, and the map
		// animation, light and hero are hidden.
		this.fxPreParadise = new FxPreParadise();
		this.fxPreParadise.px = this.logicMapCavern.actorMapLogic.cameraLogic.follow.actor.px;
		this.fxPreParadise.py = this.logicMapCavern.actorMapLogic.cameraLogic.follow.actor.py;
		this.fxPreParadise.PlayTriangleAnimation2(new Callback(AfterTriangleAnimation));
		this.fxPreParadise.CreateWater();
		this.logicMapCavern.actor.renderComponent.animView.anim.visible = false;
		this.logicMapCavern.logicMapCavernLight.show(false);
		this.logicMapCavern.logicCamBreath.stopBreath();
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
	}

	private void AfterTriangleAnimation()
	{
		EffectFlashColorFadeIn.create(0, 180, new Callback(this.AfterFadeBackToMap));
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_BIG_TRIANGLE_GET_OUT_OF_SOCKETS);
		logicMapCavern.logicAmbienceGameplay.logicDiamondGroup.show(true);
		if (this.sfxRoots != null) {
			// The field is cleared so destroy does not touch a sound that is already fading out.
			this.sfxRoots.fadeToDestroy(180);
			this.sfxRoots = null;
		}
	}

	private void AfterFadeBackToMap()
	{
		this.fxPreParadise.destroy();
		this.logicMapCavern.actor.renderComponent.animView.anim.visible = true;
		this.logicMapCavern.logicMapCavernLight.show(true);
		this.logicMapCavern.logicMusic.logicMusicAmbience.fadeTo(1f, 120);
		EffectFlashColor.create(0, 60);
		this.logicCam.enabled = false;
		this.logicMapCavern.camSpotCage.visible = false;
		// Restores the map and hands control to the cage's last-part animation.
		this.logicMapCavern.logicMapCavernFirstTriangleCage.startLastPartAnim();
	}

	private void EndAnimation ()
	{
		this.FinishTransition();

		// triangleParticle is set at the end of AfterBreak, the same method that registers this
		// end callback.
		this.triangleParticle.enabled = false;
	}

	private void FinishTransition()
	{
		this.firstTriangleVisual.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_SAVE_FLY);
		this.firstTriangleVisual.renderComponent.animView.gotoAndStopLastFrame();
	}

	public MovieClip camFollowMc
	{
		get {
			// Looked up in the current animation, so logicCam is given it again after each
			// setAnim.
			return (MovieClip)this.firstTriangleVisual.renderComponent.animView.anim.getChildByName("camFollowMc");
		}
	}

	public MovieClip triangleParticlePos
	{
		get {
			return (MovieClip)this.firstTriangleVisual.renderComponent.animView.anim.getChildByName("triangleParticlePos");
		}
	}
}
