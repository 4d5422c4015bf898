/*
 * Builds the second jump wheel of the first industry map and turns landing on it into the cutscene
 * that leaves the map. After onLandWheel sets isLanded, the next onBeat locks navigation, starts
 * the spin and constant shakes, and plays the throw clip to its end. Frame callbacks on that clip
 * stop the wheel at 250 and fade to part 2 at 380. Meanwhile, update spins the wheel and scales
 * the wheel and camera shakes until stopWheel clears startRotation.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicMapIndustry_Part1_JumpWheel_02 : JumpWheel {
	private float speed;
	private bool startRotation;
	private bool isLanded;
	private EffectShakeConstantUI effectShakeConstant;
	private EffectShakeConstant effectShakeConstantCam;
	private LogicGotoFrame logicGotoFrame;
	private LogicCamFollowMovieClip logicCam;
	private LogicMapIndustry_Part1 logicIndustryPart1;

	public LogicMapIndustry_Part1_JumpWheel_02(LogicMapIndustry_Part1 i_LogicMap, MovieClip i_AnimJumpWheel, MetaMapNode i_EntryNode, MetaMapNode i_NextStepNode, MetaMapNode i_DropNode, JumpWheel.SIDE i_Side)
	: base(i_LogicMap, i_AnimJumpWheel, i_EntryNode, i_NextStepNode, i_DropNode, i_Side){

		logicIndustryPart1 = i_LogicMap;
		// Same range layout as the first wheel: the second range is 240 after the first and the
		// third is 290 after the second, wrapping at 960 (850, then 1090 wraps to 130, then
		// 130+290=420).
		new JumpWheelNode (logicMap, this, jump01, new List<int> () {490, 540}, new List<int> () {730, 780}, new List<int> () {60, 120});
		new JumpWheelNode (logicMap, this, jump02, new List<int> () {610, 660}, new List<int> () {850, 900}, new List<int> () {180, 240});
		new JumpWheelNode (logicMap, this, jump03, new List<int> () {850, 900}, new List<int> () {130, 180}, new List<int> () {420, 480});
		new JumpWheelNode (logicMap, this, jump04, new List<int> () {10, 60}, new List<int> () {250, 300}, new List<int> () {540, 600});
		new JumpWheelNode (logicMap, this, jump05, new List<int> () {250, 300}, new List<int> () {490, 540}, new List<int> () {780, 840});
		new JumpWheelNode (logicMap, this, jump06, new List<int> () {370, 420}, new List<int> () {610, 660}, new List<int> () {900, 960});

		logicGotoFrame = new LogicGotoFrame(1, i_LogicMap.animThrowPlayer);
		i_LogicMap.actor.addComponent(logicGotoFrame);

		// Created after logicGotoFrame because camFollowMc reads that player's clip.
		logicCam = new LogicCamFollowMovieClip (camFollowMc);
		i_LogicMap.actor.addComponent(logicCam);
		logicCam.enabled = false;
	} 

	public override void onLandWheel(){
		base.onLandWheel ();	
		// Only isLanded matters to this class; it arms the cutscene for the next onBeat.
		isLanded = true;
		distToValidateNode = 1000;
		enableAnim (false);
		EffectShakeUI.addToActor (actor, mcWheel, 15, 15);
	}

	public override void onBeat(){
		base.onBeat ();	
		// Runs once, because isLanded is cleared inside. Both constant shakes start at force 0 and
		// get their real force from checkRotation and checkCam each update, which is why
		// startRotation is set together with them.
		if (isLanded) {
			logicIndustryPart1.logicNavigateInMap.enabled = false;
			startRotation = true;
			effectShakeConstant = EffectShakeConstantUI.addToActorConstant (actor, mcWheel, 0, 0);
			effectShakeConstantCam = EffectShakeConstant.addToActorConstant (CameraFlash.mainCamera.actorForTransform, 0, 0);
			logicGotoFrame.setFrameToLast ();
			logicCam.enabled = true;
			logicIndustryPart1.helicoState.destroyHelico ();
			isLanded = false;
			logicIndustryPart1.logicMusic.fadeVolumeForCutscene ();
			JukeBox.playSound (ModelSoundEnum.SFX_HEX_INDUSTRY_GEAR_SPIN_ERROR);
			// These callbacks fire in frame order, not call order: the wheel stops at 250, the
			// panic sound plays at 287, and the fade starts at 380.
			LogicCallbackOnFrame.addSoundCallback (logicIndustryPart1.actor, ModelSoundEnum.SFX_HEX_INDUSTRY_HELICOPTER_PANIC, 287, logicGotoFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrame (logicIndustryPart1.actor, new Callback (fadeToNextMap), 380, logicGotoFrame.visualMc);
			LogicCallbackOnFrame.addCallbackOnFrame (logicIndustryPart1.actor, new Callback (stopWheel), 250, logicGotoFrame.visualMc);
		}
	}

	private void stopWheel(){
		// Ends both constant shakes and the spin, so checkRotation and checkCam return early from
		// here on. One stronger shake of the wheel and camera replaces them.
		effectShakeConstant.enabled = false;
		effectShakeConstantCam.enabled = false;
		startRotation = false;
		EffectShakeUI.addToActor (actor, mcWheel, 60, 60);
		EffectShake.addToActor (CameraFlash.mainCamera.actorForTransform, 50, 50);
		logicMap.actorMapLogic.heroCursor.heroRenderer.Show (false);
	}

	private void fadeToNextMap(){
		// Part 2 loads only when the fade calls back.
		EffectFlashColorFadeIn.create(0, 120, new Callback(LoadIndustryPart2));
		logicIndustryPart1.logicMusic.fadeToDestroy ();
	}

	private void LoadIndustryPart2(){
		var uiMap = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
		// Without an open UI_Map the switch is skipped and nothing else happens.
		if (uiMap != null) {
			uiMap.SwitchMap (ModelMapEnum.MAP_INDUSTRY_PART2, 0);
		}
	}

	public override void update(){
		base.update ();	
		// Rotation is applied before the camera check in each update; both do nothing until onBeat
		// sets startRotation.
		checkRotation ();
		checkCam ();  
	}

	private void checkRotation(){
		if (!startRotation)
			return;
		// speed starts at 0 and grows by 0.07 per update, so after about 143 updates it reaches 10
		// and jumps to 25. It then stays at 25, since every later step lands above 10 and is
		// reset. Wheel shake is (speed - 2) * 0.75 with a floor of 0: speed 6 gives 3, and speed
		// 25 gives 17.25.
		mcWheel.rotation += speed;
		speed += 0.07f;
		if (speed >= 10) {
			speed = 25;
		}
		float shakeForce = (speed - 2.0f) * 0.75f;
		if (shakeForce < 0)
			shakeForce = 0;
		effectShakeConstant.shakeForceX = shakeForce;
		effectShakeConstant.shakeForceY = shakeForce;
	}

	private void checkCam(){
		if (!startRotation)
			return;
		var shakeForce = getShakeCamForce ();
		effectShakeConstantCam.shakeForceX = shakeForce * 25;
		effectShakeConstantCam.shakeForceY = shakeForce * 25;
	}

	private float getShakeCamForce(){
		// Ramps from 0 at frame 150 to 1 at frame 250 and is 0 outside that span. checkCam
		// multiplies the result by 25, so frame 200 gives a camera shake of 0.5 * 25 = 12.5.
		var frame = logicGotoFrame.visualMc.currentFrame;
		if (frame > 250)
			return 0;
		if (frame < 150)
			return 0;
		return (frame - 150) * 0.01f;
	}

	private MovieClip jump01 {get { return childMc.getChildByName ("jump01") as MovieClip; }}
	private MovieClip jump02 {get { return childMc.getChildByName ("jump02") as MovieClip; }}
	private MovieClip jump03 {get { return childMc.getChildByName ("jump03") as MovieClip; }}
	private MovieClip jump04 {get { return childMc.getChildByName ("jump04") as MovieClip; }}
	private MovieClip jump05 {get { return childMc.getChildByName ("jump05") as MovieClip; }}
	private MovieClip jump06 {get { return childMc.getChildByName ("jump06") as MovieClip; }}

	public MovieClip camFollowMc{
		// Null when the throw clip has no MovieClip child with this name.
		get {return logicGotoFrame.visualMc.getChildByName ("camFollowMc") as MovieClip;}
	}



}
