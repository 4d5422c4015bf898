/*
 * Places a bubble spawn and, when its warning time ends, fires two rings of BossFinal2Ammo.
 * Placement uses indexed draws on its metaSpawn. When the parameters give no x or y, the bubble
 * snaps to a camera edge, picking a random side if the side asks for one. boom fires a ring at
 * once and a second one 150 later, turned half a spike gap and at 90% speed. explodeSmall fires a
 * half-speed ring turned the same way.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class FxBubble : Spawn
{
	public float rotExplodeOffset;

	private int randomOffset;

	public int numSpikes = 16;

	public float speed = 15f;

	public ModelSide modelSide = ModelSideEnum.ANY;

	public FxBubble()
	{
		MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
		LogicSyncRenderWithTimeline.addToActor(this, 120, 126, 140);
		this.renderComponent = RenderComponent.addToActor(this, CameraFlashContainers.instance.backFxVisual, ModelFlashAnimationEnum.FX_BUBBLE_ANIM);
		this.setRandomPos();
		this.refresh();
	}

	public override void setRandomPos()
	{
		this.px = CameraFlash.mainCamera.getRandomXInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(this.metaSpawn, this.randomOffset++), 100);
		this.py = CameraFlash.mainCamera.getRandomYInBoundsAwayFromBorder(MyMath.randomFromMetaSpawn(this.metaSpawn, this.randomOffset++), 100);
	}

	public override void applyParams(MetaSpawnParamGroup metaParams)
	{
		base.applyParams(metaParams);
		this.numSpikes = Mathf.RoundToInt(metaParams.getNumber(ModelParamEnum.NUM_SPIKES));
		this.rotExplodeOffset = metaParams.getNumber(ModelParamEnum.ROTATION_OFFSET);
		this.speed = metaParams.getNumber(ModelParamEnum.SPEED);
		// A speed of 0 or less falls back to 15.
		if (this.speed <= 0f)
		{
			this.speed = 15f;
		}
		this.modelSide = metaParams.getSide();
		// Edge placement applies only when neither x nor y is given, so a set position is never
		// overridden.
		if (!metaParams.metaPosition.xUsed && !metaParams.metaPosition.yUsed)
		{
			if (this.modelSide.hasToPickRandomSide)
			{
				this.modelSide = ModelSideEnum.pickRandomSide(MyMath.randomFromMetaSpawn(this.metaSpawn, this.randomOffset++));
			}
			this.modelSide.setToCamEdge(this);
		}
	}

	public override void onWarningTimeComplete()
	{
		base.onWarningTimeComplete();
		this.boom();
	}

	public override void update()
	{
		base.update();
	}

	private void boom()
	{
		this.explode();
		// Both changes happen before the delayed explode reads the fields. With 16 spikes the
		// second ring turns by 11.25, landing between the first ring's shots, and speed 15 drops
		// to 13.5.
		this.rotExplodeOffset += 360f / (float)this.numSpikes * 0.5f;
		this.speed *= 0.9f;
		TimerBasedOnMusic.addWaitCallbackToNewActor(this, new Callback(this.explode), 150f);
	}

	public void explode()
	{
		WeaponCircleComponent weaponCircleComponent = WeaponCircleComponent.addWeaponCircleToActor(this);
		weaponCircleComponent.ammoNum = this.numSpikes;
		weaponCircleComponent.rotOffset = this.rotExplodeOffset;
		weaponCircleComponent.circleVelocity = this.speed;
		weaponCircleComponent.ammoClass = typeof(BossFinal2Ammo);
		weaponCircleComponent.shoot(0f, 0f);
	}

	public void explodeSmall()
	{
		WeaponCircleComponent weaponCircleComponent = WeaponCircleComponent.addWeaponCircleToActor(this);
		weaponCircleComponent.ammoNum = this.numSpikes;
		// Uses the same half-gap turn as boom's second ring but computes it locally, leaving
		// rotExplodeOffset and speed unchanged.
		weaponCircleComponent.rotOffset = this.rotExplodeOffset + 360f / (float)this.numSpikes * 0.5f;
		weaponCircleComponent.circleVelocity = this.speed * 0.5f;
		weaponCircleComponent.ammoClass = typeof(BossFinal2Ammo);
		weaponCircleComponent.shoot(0f, 0f);
	}

	public static FxBubble create()
	{
		return new FxBubble();
	}
}
