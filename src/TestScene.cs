/*
 * Experimental scene that loads two bundle sets one after the other through callbacks, then builds
 * a test animation. The camera follows a marker clip inside the Cavern clip, and named background
 * clips are moved out of the root and Cavern clips into their own effects on the background and
 * back effect layers; destroy releases those effects.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.Plugins.Eldemex;

public class TestScene : GameScene {
	List<GameEffect> allBG;

	public TestScene() {
	}

	public override void start() {
		base.start();

		LogicLoadAllAssetOfModelFla.loadAllBundleAsync(new ModelFla[] { ModelFlaEnum.JSB_INGAMEVISUALS_EXPERIMENTSUNITY }, new Callback(this.onExperimentLoaded));
	}

	void onExperimentLoaded() {
		// Runs only after the experiment bundle has loaded, and startExperiment only after the map
		// bundles.
		LogicLoadAllAssetOfModelFla.loadAllBundleAsync(ModelMapEnum.MAP_PARADISE.flasToLoad, new Callback(this.startExperiment));
	}

	void startExperiment() {
		// -- create movie clip experiment
		GameEffect experiment01 = GameEffect.createFx(CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_EXPERIMENT_1, 0, 0);
		var cavernMc = experiment01.renderComponent.animView.anim.getChildByName("Cavern");
		var cavernTwo = (cavernMc as MovieClip);

		// -- setup the cam follow
		LogicCamFollowMovieClip logicCamFollow = new LogicCamFollowMovieClip((cavernTwo.getChildByName("camFollowMc") as MovieClip));
		experiment01.addComponent(logicCamFollow);


		// -- setup par
		allBG = new List<GameEffect>();
		var allBGNames = new string[] { "FX_PARADISE_BG_01", "FX_PARADISE_BG_02", "FX_PARADISE_BG_03", "FX_PARADISE_BG_04", "FX_PARADISE_BG_05", "FX_PARADISE_BG_06", "FX_PARADISE_BG_07", "FX_PARADISE_BG_08", "FX_PARADISE_BG_TOPCAVERN", "FX_PARADISE_MOUNTAIN_BOSSES", "FX_PARADISE_MOUNTAIN_FALAISE", "FX_PARADISE_MOUNTAIN_FOREST_01", "FX_PARADISE_MOUNTAIN_FOREST_02", "FX_PARADISE_MOUNTAIN_FOREST_03", "FX_PARADISE_MOUNTAIN_FOREST_04", "FX_PARADISE_MOUNTAIN_FOREST_05", "FX_PARADISE_MOUNTAIN_FOREST_06", "FX_PARADISE_MOUNTAIN_FORESTTREE", "FX_PARADISE_MOUNTAIN_PATCHCAVERN_01", "FX_PARADISE_SUN" };
		MovieClip anim = experiment01.renderComponent.animView.anim;
		AddBGFromMC(anim, allBGNames, CameraFlashContainers.instance.backgroundVisual);
		MovieClip cavern = (anim.getChildByName("Cavern") as MovieClip);
		AddBGFromMC(cavern, allBGNames, CameraFlashContainers.instance.backFxVisual);

		tk2dCamera.Instance.ScreenCamera.backgroundColor = new Color32(10, 15, 16, 0xFF);

	}

	public override void destroy() {
		base.destroy();
		// Going down from Count - 1 lets RemoveAt run without shifting unvisited items; if
		// startExperiment never ran, allBG is null and the loop starts at -1.
		for (int i = (allBG != null ? allBG.Count : 0) - 1; i >= 0; i--) {
			GameEffect fx = allBG[i];
			fx.destroy();
			allBG.RemoveAt(i);
		}
	}

	void AddBGFromMC(MovieClip i_MC, string[] allBGNames, DisplayObjectContainer container) {
		// Each child MovieClip is tested against every name; a name matches when it appears
		// anywhere in the clip's name, and each match makes its own effect.
		for (int i = 0; i < i_MC.numChildren; i++) {
			DisplayObject c = i_MC.getChildAt(i);
			if (c is MovieClip) {
				MovieClip mc = ((MovieClip) c);
				for (int j = 0; j< allBGNames.Length; j++) {
					if (mc.name.Contains(allBGNames[j])) {
						GameEffect effBG = GameEffect.createFx(container, ModelFlashAnimationEnum.getFromId(allBGNames[j]), 0, 0);
						// The matched clip is moved into the new effect, whose anim is then reset
						// to 0, 0.
						effBG.renderComponent.animView.addChildOnNewParent(mc);
						effBG.renderComponent.animView.anim.x = 0;
						effBG.renderComponent.animView.anim.y = 0;
						allBG.Add(effBG);
					}
				}
			}


		}
	}

}
