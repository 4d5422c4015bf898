/*
 * Tints visual each update by moving each channel of lastColor a tenth of the way toward a target,
 * and passes prct to setColorUnity. pickRandomColor sets prct to 1, and each update then winds it
 * down.
 */
using UnityEngine;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class LogicChangeColor : ActorComponent {

	float prct;

	int crntColorR;
	int crntColorG;
	int crntColorB;

	int lastColor;
	public DisplayObject visual;

	public LogicChangeColor (DisplayObject pVisual) {
		visual = pVisual;
	}

	public override void update () {
		base.update ();
		updateBackgroundColor ();
	}

	public void pickRandomColor () {
		lastColor = Utils.pickIntBetween (MathFlash.random (), 0, 0xFFFFFF);
		prct = 1;
	}

	public void updateBackgroundColor () {

		int crntR = crntColorR;
		int expectedR = crntColorR + 100;
		int crntG = crntColorG;
		int expectedG = crntColorG + 100;
		int crntB = crntColorB;
		int expectedB = crntColorB + 100;

		// The target for each channel is the current value plus 100, capped at 200.
		expectedR = MathFlash.minInt (expectedR, 200);
		expectedG = MathFlash.minInt (expectedG, 200);
		expectedB = MathFlash.minInt (expectedB, 200);
		
		int disR = expectedR - crntR;
		int disG = expectedG - crntG;
		int disB = expectedB - crntB;
		
		int finalR = crntR + MathFlash.ceilInt (disR * prct);
		int finalG = crntG + MathFlash.ceilInt (disG * prct);
		int finalB = crntB + MathFlash.ceilInt (disB * prct);
		
		int crntR2 = (lastColor >> 16) & 0x000000ff;
		int crntG2 = (lastColor >> 8) & 0x000000ff;
		int crntB2 = (lastColor >> 0) & 0x000000ff;
		
		// Example with crntColorR 50, prct 1 and lastColor red 200: expected 150 and final 150, so
		// red becomes 200 + ceil(-5) = 195.
		int expectedR2 = crntR2 + MathFlash.ceilInt ((finalR - crntR2) * 0.1f);
		int expectedG2 = crntG2 + MathFlash.ceilInt ((finalG - crntG2) * 0.1f);
		int expectedB2 = crntB2 + MathFlash.ceilInt ((finalB - crntB2) * 0.1f);

		uint color = 0;
		color |= (uint)expectedR2 << 16;
		color |= (uint)expectedG2 << 8;
		color |= (uint)expectedB2 << 0;
		Utils.setColorUnity(visual, expectedR2, expectedG2, expectedB2, prct);
		
		// At game speed 1, prct falls by 0.1 per update; the check comes before the subtraction,
		// so prct can end slightly below zero.
		if (prct > 0)
			prct -= GameSpeed.getSpeed () * 0.1f;
	}
	
}
