/*
 * Runs the timed conveyor sequence where the hero is carried along a trail of trash pieces past
 * saws. The constructor builds the camera, trash, saw, conveyor and two helicopter components on
 * the map actor, and startGamePlay enables the camera and navigation, then starts rolling after a
 * wait of 90 and the rescue helicopter after 180. A saw touching the hero calls rewind, whose
 * callback rebuilds the trail, puts the hero back on the start node and calls startGamePlay again.
 * Reaching the secured node ends the sequence through onEndGameplayStartSpring and onEndGameplay,
 * which hand over to the ending helicopter animation.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part2_TrashGameplay : ActorComponent {
	/// <summary>
	/// Trail length before any death; each death shortens the trail by two pieces, down to 10.
	/// </summary>
	public static int TRAIL_START = 18;

	public LogicMapIndustry_Part2 logicMap;

	/// <summary>
	/// Read by the trash group when it builds the trail, so only trails built after setSpeed
	/// reflect the death count.
	/// </summary>
	public int TRAIL_LENGTH = TRAIL_START - 1;

	public LogicMapIndustry_TrashGameplay_Cam logicCam;

	public LogicMapIndustry_TrashGameplay_SawGroup logicSawGroup;

	public LogicMapIndustry_TrashGameplay_TrashGroup logicTrashGroup;

	public LogicMapIndustry_TrashGameplay_Convoyeur logicConvoyeur;

	public LogicMapIndustry_TrashGameplay_HelicoRescue logicHelicoRescue;

	public LogicMapIndustry_TrashGameplay_HelicoRescueEnd logicHelicoRescueEnd;

	public float SPEED_NORMAL = 5f;

	public float speed = 6f;

	/// <summary>
	/// Incremented on every rewind and used by setSpeed to shorten the trail and slow the scroll.
	/// </summary>
	public int numDeath;

	/// <summary>
	/// Once set, update stops moving the hero, but trash still moves.
	/// </summary>
	public bool hasWin;

	private JukeboxSfxComponent sfxBlades;


	public LogicMapIndustry_Part2_TrashGameplay(LogicMapIndustry_Part2 pLogicMap) {
		logicMap = pLogicMap;
		logicTrashGroup = new LogicMapIndustry_TrashGameplay_TrashGroup(this);
		logicMap.actor.addComponent(logicTrashGroup);
		logicTrashGroup.enabled = false;
		logicCam = new LogicMapIndustry_TrashGameplay_Cam(this);
		logicMap.actor.addComponent(logicCam);
		logicCam.enabled = false;
		logicSawGroup = new LogicMapIndustry_TrashGameplay_SawGroup(this, logicMap.sawGroup);
		logicMap.actor.addComponent(logicSawGroup);
		logicSawGroup.enabled = false;
		logicConvoyeur = new LogicMapIndustry_TrashGameplay_Convoyeur(this, logicMap.trailConvoyeurMc);
		logicMap.actor.addComponent(logicConvoyeur);
		logicHelicoRescue = new LogicMapIndustry_TrashGameplay_HelicoRescue(logicMap.animHelicoRescue);
		logicMap.actor.addComponent(logicHelicoRescue);
		logicHelicoRescueEnd = new LogicMapIndustry_TrashGameplay_HelicoRescueEnd(logicMap.helicoEnd);
		logicMap.actor.addComponent(logicHelicoRescueEnd);
	}

	public override void start () {
		base.start();
		// Stays disabled until startRolling, so nothing scrolls before the wait ends.
		enabled = false;
	}

	public void destroyAllTrash() {
		logicTrashGroup.destroyAll();
	}

	public override void update() {
		base.update();
		if (!hasWin) {
			// Shifts the hero and its navigation target left by the same amount so the hero rides
			// the trash instead of walking back to the old target.
			logicMap.actorMapLogic.heroCursor.px	-= speed;
			logicMap.actorMapLogic.controlFromMap.gotoPoint.x	-= speed;
		}
		logicTrashGroup.move(speed);
	}

	/// <summary>
	/// Called by a saw touching the hero: shakes and flashes the camera, freezes navigation and
	/// saws, stops the blade loop, shows the death effect and hides the hero, then plays the rewind
	/// effect, which calls afterRewind.
	/// </summary>
	internal void rewind() {
		EffectShake.addToActor(CameraFlash.mainCamera, 20.0F, 20.0F);
		EffectFlashColor.create(16719985U, 5);
		logicMap.logicNavigateInMap.enabled = false;
		logicSawGroup.enableAll(false);
		stopBlades();
		LogicRewind_TrashGamePlay.addToActor(this, new Callback(afterRewind));
		GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.HERO_DIE_ANIM, logicMap.actorMapLogic.heroCursor.px, logicMap.actorMapLogic.heroCursor.py);
		logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
		JukeBox.playSound(ModelSoundEnum.ID_SFX_EXPLOSION_5);
		numDeath++;
	}

	internal void onEndGameplayStartSpring() {
		hasWin = true;
		logicSawGroup.enableAll(false);
		stopBlades();
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_JUMP_UP);
		logicMap.logicCamBreath.setForNormal();
	}

	internal void onEndGameplay() {
		logicCam.stop();
		logicMap.logicNavigateInMap.enabled = false;
		logicMap.actorMapLogic.heroCursor.heroRenderer.Show(false);
		logicHelicoRescueEnd.startAnim();
		logicHelicoRescue.reset();
		logicHelicoRescueEnd.callbackOnHug = new Callback(onhug);
		logicHelicoRescueEnd.callbackOnEndAnim = new Callback(onEndAnim);
		logicMap.logicMusicPanic.fadeToDestroy();
	}

	private void onhug() {
		logicMap.fadeMusicBackAfterTrashGameplay();
	}

	private void onEndAnim() {
		logicMap.finish1stGamePlay();
	}

	/// <summary>
	/// The trail rebuild uses TRAIL_LENGTH as it stands now, and the start node is reassigned by
	/// the rebuild before the hero is placed on it.
	/// </summary>
	private void afterRewind() {
		playBlades();
		logicTrashGroup.recreate();
		enabled	= false;
		logicMap.logicNavigateInMap.quickPlaceHeroOnNode(logicMap.metaMapGraph.startingNode);
		logicMap.actorMapLogic.heroCursor.heroRenderer.Show(true);
		logicConvoyeur.stop();
		logicHelicoRescue.reset();
		startGamePlay();
	}

	public void startGamePlay() {
		logicCam.startGamePlay();
		logicCam.enabled = true;
		logicMap.logicMusicPanic.playIfStopped();
		logicMap.logicMusicPanic.setVolume(1.0F);
		logicMap.logicNavigateInMap.enabled = true;
		// Rolling starts after a wait of 90 and the helicopter after 180, so the hero has time
		// before the trash moves.
		CallbackWaitEffect.addWaitCallFctToActor(actor, startRolling, 90.0F);
		CallbackWaitEffect.addWaitCallFctToActor(actor, startHelicoAnim, 180.0F);
	}

	private void startHelicoAnim() {
		logicHelicoRescue.startAnim();
	}

	private void startRolling() {
		enabled = true;
		logicTrashGroup.startRolling();
		logicSawGroup.enableAll(true);
		logicConvoyeur.startRolling();
		// Conveyor rails run at a factor of 1 until the next setSpeed.
		logicConvoyeur.setSpeed(1.0F);
	}

	/// <summary>
	/// Recomputes trail length and base speed from numDeath before scaling, e.g. 2 deaths give 14
	/// pieces and a base of 4.5, so a factor of 2 gives a speed of 9; from 5 deaths on both hit
	/// their floors of 10 pieces and 3.0.
	/// </summary>
	internal void setSpeed(float newGameSpeed) {
		TRAIL_LENGTH = TRAIL_START - numDeath * 2;
		SPEED_NORMAL = 5.5F - numDeath * 0.5F;
		if (SPEED_NORMAL <= 3.0F)
		{
			SPEED_NORMAL = 3.0F;
		}
		if (TRAIL_LENGTH < 10)
		{
			TRAIL_LENGTH = 10;
		}
		speed = SPEED_NORMAL * newGameSpeed;
		// The conveyor reads SPEED_NORMAL, so it must run after the new base speed is set.
		logicConvoyeur.setSpeed(newGameSpeed);
		logicSawGroup.setSpeed(newGameSpeed);
	}

	public void playBlades() {
		// The non-null check keeps a single blade loop playing when called repeatedly.
		if (sfxBlades != null) {
			return;
		}
		sfxBlades = JukeBox.playSoundLoop(ModelSoundEnum.SFX_HEX_INDUSTRY_BLADES_LOOP, logicMap.actor, true);
	}

	public void stopBlades() {
		if (sfxBlades == null) {
			return;
		}
		// Fades the loop out over 120 and drops the reference so playBlades can start a new one.
		sfxBlades.fadeToDestroy(120);
		sfxBlades = null;
	}


}
