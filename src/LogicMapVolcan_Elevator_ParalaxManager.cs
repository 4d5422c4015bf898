/*
 * Creates a looping background effect and keeps its six named side layers in a list. Each update
 * moves every layer in y by 2000 per second, scaled by game speed. Layers that pass a limit wrap
 * by 2370 to keep the loop seamless. A negative game speed moves the layers upward, and InRewind
 * moves the wrap check to the top edge.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class LogicMapVolcan_Elevator_ParalaxManager : ActorComponent {

	/// <summary>
	/// Each of these properties looks up its child by name on every access.
	/// </summary>
	public DisplayObject side_L_0 { get { return BGLoop.renderComponent.animView.anim.getChildByName("side_L_0"); }}
	public DisplayObject side_L_1 { get { return BGLoop.renderComponent.animView.anim.getChildByName("side_L_1"); }}
	public DisplayObject side_L_2 { get { return BGLoop.renderComponent.animView.anim.getChildByName("side_L_2"); }}
	public DisplayObject side_R_0 { get { return BGLoop.renderComponent.animView.anim.getChildByName("side_R_0"); }}
	public DisplayObject side_R_1 { get { return BGLoop.renderComponent.animView.anim.getChildByName("side_R_1"); }}
	public DisplayObject side_R_2 { get { return BGLoop.renderComponent.animView.anim.getChildByName("side_R_2"); }}
	private List<DisplayObject> allParalax;
	GameEffect BGLoop;
	private float paralaxSpeed;
	public bool InRewind;

	public LogicMapVolcan_Elevator_ParalaxManager () {
		BGLoop = GameEffect.createFx (CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_ELEVATOR_BG_LOOP_VOLCAN, 0, 0);

		allParalax = new List<DisplayObject>();
		allParalax.Add(side_L_0);
		allParalax.Add(side_L_1);
		allParalax.Add(side_L_2);
		allParalax.Add(side_R_0);
		allParalax.Add(side_R_1);
		allParalax.Add(side_R_2);
		paralaxSpeed = 2000;
		InRewind = false;
	}

	public override void destroy () {
		base.destroy ();
		if(BGLoop != null)	BGLoop.destroy ();
	}

	public override void update () {
		base.update ();
		for (int i = 0; i < allParalax.Count; i++) {
			DisplayObject paralax = allParalax [i];

			// Scaled by frame time and by game speed, so a negative game speed reverses the
			// scroll.
			paralax.y += Time.deltaTime * paralaxSpeed * GameSpeed.getSpeed();

			if (InRewind == false) {
				// Moving down, a layer at 1500 or more jumps up by 2370; for example, 1510 becomes
				// -860.
				if (paralax.y >= 1500) {
					paralax.y -= 2370;
				}
			} else {
				// Moving up, a layer at -1500 or less jumps down by 2370; for example, -1510
				// becomes 860.
				if (paralax.y <= -1500) {
					paralax.y += 2370;
				}
			}
		}
	}
}
