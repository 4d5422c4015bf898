/*
 * Tracks checkpoint progress in a normal level. completeCheckPoint records the checkpoint's
 * position in the music and the main camera position, then updates the background and light colour
 * and registers the checkpoint for a local hero. After that it either revives players or hands off
 * to the end-of-level logic when the checkpoint is the last one. onResetFromCheckpoint restores
 * the saved camera position. start() and reset() set both the checkpoint and the camera back to
 * zero. Listeners on callbackOnNewCheckpoint run after each completed checkpoint and are cleared
 * on destroy.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class LogicCheckPointCheck : ActorComponent {

	public ActorNormalLevelLogic actorNormalLevel;
	/// <summary>
	/// 0 means the start of the level (see isLastCheckpointBeginningOfLevel); otherwise it holds
	/// the posInMusic of the latest completed checkpoint.
	/// </summary>
	public int lastCheckPoint;
	public CallbackGroup callbackOnNewCheckpoint = new CallbackGroup();

    private Point cameraAtLastCheckpoint = new Point();

	private FxBackground fxBackground;

	public LogicCheckPointCheck(ActorNormalLevelLogic pActorGameLogic) {
		actorNormalLevel = pActorGameLogic;
	}

	public override void start() {
		base.start();
        // The checkpoint tutorial flag is set only when saved game progress is empty.
        CheckPoint.showCheckpointTuto = MetaGameProgress.instance.IsEmpty();
		fxBackground  = actorNormalLevel.fxBackground;
        cameraAtLastCheckpoint.x = 0;
        cameraAtLastCheckpoint.y = 0;
	}

	public override void destroy() {
		base.destroy();
		callbackOnNewCheckpoint.clear();
	}

	public void reset() {
		lastCheckPoint = 0;
        cameraAtLastCheckpoint.x = 0;
        cameraAtLastCheckpoint.y = 0;
    }

    /// <summary>
    /// Restores the camera saved by the latest completeCheckPoint, or (0, 0) after start or reset.
    /// </summary>
    public void resetMainGameraToLastCheckpoint() {
            CameraFlash.mainCamera.px = cameraAtLastCheckpoint.x;
            CameraFlash.mainCamera.py = cameraAtLastCheckpoint.y;
    }

    public void onResetFromCheckpoint() {
        resetMainGameraToLastCheckpoint();
    }

    public void saveMainCameraPosAtCheckpoint() {
        cameraAtLastCheckpoint.x = CameraFlash.mainCamera.px;
        cameraAtLastCheckpoint.y = CameraFlash.mainCamera.py;
    }

    public bool isLastCheckpointBeginningOfLevel() {
		return lastCheckPoint == 0;
	}

	public virtual bool hasAnyHeroReachCheckpoint(CheckPoint c) {
		for (int i = 0; i < GameScene.instance.heroManager.actorList.length; i++) {
			Actor h = GameScene.instance.heroManager.actorList[i];
			if (hasHeroReachedCheckpoint(c, h)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first hero, in manager list order, that is past the checkpoint, or null when
	/// none is.
	/// </summary>
	private Hero GetHeroThatReachedCheckpoint(CheckPoint c) {
		for (int i = 0; i < GameScene.instance.heroManager.actorList.length; i++) {
			Hero h = (Hero)GameScene.instance.heroManager.actorList[i];
			if (hasHeroReachedCheckpoint(c, h)) {
				return h;
			}
		}
		return null;
	}

	/// <summary>
	/// Strict comparison: a hero standing exactly at the checkpoint's x has not reached it.
	/// </summary>
	public bool hasHeroReachedCheckpoint(CheckPoint c, Actor h) {
		return c.px < h.px;
	}

	public void completeCheckPoint(CheckPoint c) {
		// A disabled component records nothing and fires no callbacks.
		if (!enabled) {
			return;
		}

		if (!isPlayerInPartyMode()) {
			JukeBox.playSound(ModelSoundEnum.ID_SFX_POWERUP_2);
		}

		EffectFlashColor.create(Colors.white, 10);
		lastCheckPoint = c.posInMusic;

        saveMainCameraPosAtCheckpoint();

        // Without a background, the light colour, registration, revival and end-of-level steps are
        // all skipped; the flash, the recorded position and the callbacks still happen.
        if (fxBackground != null) {
			Hero h = GetHeroThatReachedCheckpoint(c);
			fxBackground.setBackground(c.modelBackGround);
			if (isLastCheckPoint(c)) {
				
				if (h != null && h.metaPlayer.modelPlayerType == ModelPlayerTypeEnum.LOCAL) {
					RegisterManager.instance.RegisterCheckpoint(h.modelPlayer, true);
				}

				LightFXManager.SetDefaultColor();
				LightFXManager.SetHit(UnityEngine.Color.cyan);
				onCompleteLastCheckpoint();
			} else {
				// Unpacks a 0xRRGGBB colour, e.g. 0x3366CC gives r 0x33, g 0x66, b 0xCC.
				byte r = (byte)(c.modelBackGround.stageColor >> 16 & 0xFF);
				byte g = (byte)(c.modelBackGround.stageColor >> 8 & 0xFF);
				byte b = (byte)(c.modelBackGround.stageColor & 0xFF);

				LightFXManager.SetColor(new UnityEngine.Color32(r, g, b, 255));
				LightFXManager.SetHit(UnityEngine.Color.cyan);

				if (h != null && h.metaPlayer.modelPlayerType == ModelPlayerTypeEnum.LOCAL) {
					RegisterManager.instance.RegisterCheckpoint(h.modelPlayer, false);
				}

				onNewCheckPoint();
				if (!LogicDemoMode.isDemoMode) {
					UIEffect.createStaticUiFx(ModelFlashAnimationEnum.FX_CHECKPOINT_REACHED_ANIM, 0, 0);
				}
			}
		}

		if (actorNormalLevel.logicCloneOnRewind != null) {
			actorNormalLevel.logicCloneOnRewind.onCheckpoint();
		}

		callbackOnNewCheckpoint.call();
	}

	private bool isPlayerInPartyMode() {
		ActorArcadeLevelLogic actorArcade = actorNormalLevel as ActorArcadeLevelLogic;

		if (actorArcade == null) {
			return false;
		}

		return actorArcade.isParty;
	}

	private bool isLastCheckPoint(CheckPoint c) {
		// The forced flag, set by LogicEndLevel.bringLastCheckPoint, wins before any spawn data is
		// checked.
		if (c.forceLastCheckPoint) {
			return true;
		}
		if (c.metaSpawn.isLastCheckPoint(actorNormalLevel.metaSong)) {
			return true;
		}
		return false;
	}

	private void onCompleteLastCheckpoint() {
		actorNormalLevel.logicEndLevel.onCompleteLastCheckpoint();
	}

	protected virtual void onNewCheckPoint() {
		actorNormalLevel.logicPlayers.resurrectAllFromCheckPoint();
	}
}
