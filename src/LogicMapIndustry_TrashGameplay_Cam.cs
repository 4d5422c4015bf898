/*
 * Sets camera limits and a breathing camera motion for the trash sequence. startGamePlay clamps
 * the follow camera around the trail reference clip and starts breathing; stop turns the camera
 * logic off and puts back wide fixed limits.
 */
using UnityEngine;

public class LogicMapIndustry_TrashGameplay_Cam : ActorComponent {
	private LogicMapIndustry_Part2_TrashGameplay logicTrashGameplay;

	private LogicMapCavernCamBreath logicCamBreath;

	public LogicMapIndustry_TrashGameplay_Cam(LogicMapIndustry_Part2_TrashGameplay logicMapIndustry_Part2_TrashGameplay) {
		logicTrashGameplay = logicMapIndustry_Part2_TrashGameplay;
		logicCamBreath = new LogicMapCavernCamBreath();
	}

	public override void start () {
		base.start();
		actor.addComponent(logicCamBreath);
		logicCamBreath.enabled = false;
		// The component stays idle until startGamePlay; its update adds nothing to the base
		// update.
		enabled = false;
	}

	internal void startGamePlay() {
		// Left limit sits 150 left of the trail reference, and min and max Y are equal, which
		// locks the camera's vertical position 239 above the reference.
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.minX = logicTrashGameplay.logicMap.mcTrailRef.x - 150F;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.minY = logicTrashGameplay.logicMap.mcTrailRef.y - 239F;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.maxY = logicTrashGameplay.logicMap.mcTrailRef.y - 239F;
		logicCamBreath.enabled = true;
		// Breathing amplitude is wider horizontally (50) than vertically (20).
		logicCamBreath.dist.x = 50.0F;
		logicCamBreath.dist.y = 20.0F;
		logicCamBreath.startBreath();
		enabled = true;
	}

	public override void update() {
		base.update();

	}

	internal void stop() {
		logicCamBreath.enabled = false;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.enabled = false;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.enabled = false;
		// Restores broad map limits so later camera moves are not held to the trail.
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.minX = -1900F;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.maxX = 5800F;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.minY = -2700F;
		logicTrashGameplay.logicMap.actorMapLogic.cameraLogic.follow.maxY = 4000F;
	}
}
