/*
 * Makes a boss MovieClip wobble by giving each of its direct children a breathing scale effect and
 * an oscillating rotation effect, both added to the actor. The constructor uses createAllParts2,
 * which walks the children by index.
 */
using System;
using Assets.src.com.jsb.effect;

internal class LogicBossWobble {
	Actor actor;
	MovieClip bossMc;
	VectorFlash<EffectBreathingInScale> list = new VectorFlash<EffectBreathingInScale>();

	public LogicBossWobble (Actor pActor, MovieClip pBossMc) {
		bossMc = pBossMc;
		actor = pActor;
		createAllParts2 ();
	}

	/// <summary>
	/// Alternative discovery by name: part0, part1 and so on, stopping at the first missing number.
	/// </summary>
	private void createAllParts () {
		String childName = "part";
		int index = 0;
		MovieClip child = bossMc.getChildByName (childName + index) as MovieClip;
		
		while (child != null) {
			EffectBreathingInScale effect = createEffect (child);
			list.push (effect);
			index++;
			child = bossMc.getChildByName (childName + index) as MovieClip;
		}
	}

	private void createAllParts2 () {
		for (int i =0; i < bossMc.numChildren; i++) {
			MovieClip child = bossMc.getChildAt (i) as MovieClip;
			EffectBreathingInScale effect = createEffect (child);
			list.push (effect);
		}
	}

	private EffectBreathingInScale createEffect (MovieClip child) {
		EffectBreathingInScale effect = new EffectBreathingInScale (child);
		// Offset grows by 10 for each child already in the list, giving 0, 10, 20 and so on.
		effect.rot = 10*list.length;
		actor.addComponent (effect);

		EffectRotateUI effectWobble = EffectRotateUI.addToActorAdvanced (
			actor, child, 			// <-- actor, pDisplayObject
			10, 					// <-- OscillationRange
			0,						// <-- Oscillation
			1f, 					// <-- Gravity,
			1.5f					// <-- Speed,
		);

		effectWobble.rotX = MathFlash.random()* 360;
		effectWobble.rotY = MathFlash.random()* 360f;
		actor.addComponent (effectWobble);

		// Children whose name contains "part" also get a horizontal sway of 5 and a rotation speed
		// of 1.
		if (child.name.IndexOf("part") != -1) {
		    effectWobble.xDistance = 5;
		    effectWobble.speedRotX = 1;
		}

		while(effectWobble.rotX > 360) effectWobble.rotX-=360;
		return effect;
	}


}
