/*
 * Hexagon end effect centred on the camera. It is built with its animation stopped and its inner
 * hexPartMc at 0.01 scale, rotated by a multiple of 60 degrees drawn from the meta spawn, and it
 * grows each update until it destroys itself.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;


public class SpectraHeaxgonEnd : Spawn
{
	public float rotOffet;

	public MovieClip hexPartMc
	{
		get
		{
			return renderComponent.animView.anim.getChildByName("hexPartMc") as MovieClip;
		}
	}

	public SpectraHeaxgonEnd() {
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_SPECTRA_HEXAGON_END_ANIM);
		renderComponent.animView.stop();
		hexPartMc.scaleX = 0.01f;
		hexPartMc.scaleY = 0.01f;
		refresh();
	}

	public override void setRandomPos()
	{
		px = CameraFlash.mainCamera.px;
		py = CameraFlash.mainCamera.py;
	}

	public override void applyParams(MetaSpawnParamGroup m)
	{
		base.applyParams(m);
		// The floor of the random number times 60 is then multiplied by 60: a random number of 0.5
		// yields 30, then 1800 degrees.
		rotOffet = MathFlash.floor(MyMath.randomFromMetaSpawn(metaSpawn, 0) * 60f);
		rotOffet *= 60f;
		refresh();
	}

	public override void refresh()
	{
		base.refresh();
		renderComponent.animView.rotation = rotOffet;
	}

	public override void update()
	{
		base.update();
		// Grows 0.002 per update from 0.01, so it reaches 1.5 and is destroyed after about 745
		// updates.
		hexPartMc.scaleX += 0.002f;
		hexPartMc.scaleY = hexPartMc.scaleX;
		if (hexPartMc.scaleX >= 1.5f)
		{
			destroy();
		}
	}

	public static SpectraHeaxgonEnd create()
	{
		SpectraHeaxgonEnd result = new SpectraHeaxgonEnd();
		return result;
	}
}
