/*
 * Runs the plant animations of this map part and fires a punch animation in step with them. The
 * plant group is fed beats from outside through onBeat; every plant it creates gets a frame
 * callback that replays the punch clip when the plant animation reaches frame 476.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapIndustry_Part2_Plants : ActorComponent {
	private LogicMapIndustry_Part2 logicMap;

	private LogicIndustryEntryPlantGroup logicPlants;

	private LogicGotoFrame logicGotoPunch;

	public MovieClip visual;

	public MovieClip punchPlantMc {
		get { return (MovieClip)visual.getChildByName("punchPlantMc"); }
	}

	public LogicMapIndustry_Part2_Plants(LogicMapIndustry_Part2 logicMapIndustry_Part2) {
		logicMap = logicMapIndustry_Part2;
		visual = logicMap.animPlantMc;
		logicPlants = new LogicIndustryEntryPlantGroup(visual);
		logicPlants.modelAnim = ModelFlashAnimationEnum.FX_PLANT_INDUSTRY_PART2_0;
		logicPlants.wait	= 64.5F;
		logicPlants.everyStepOf = 2;
		logicGotoPunch	= new LogicGotoFrame(1, punchPlantMc);
		// Runs after each plant is created, so lastPlant is the plant just made.
		logicPlants.onCreatePlant = new Callback(onCreatePlant);
	}

	public override void start () {
		base.start();
		actor.addComponent(logicPlants);
		actor.addComponent(logicGotoPunch);
	}

	/// <summary>
	/// Rewinds the punch clip to frame 1, then sets the goto to the last frame, so each call
	/// replays the punch from the start.
	/// </summary>
	public void playPunch() {
		logicGotoPunch.frame = 1;
		logicGotoPunch.quickGoto();
		logicGotoPunch.setFrameToLast();
	}

	private void onCreatePlant() {
		LogicCallbackOnFrame.addCallbackOnFrame(logicPlants.lastPlant, new Callback(playPunch), 476, logicPlants.lastPlant.renderComponent.animView.anim);
	}

	public void onBeat() {
		logicPlants.onBeat();
	}


}
