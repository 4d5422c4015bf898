/*
 * Wraps one map node's clip as a clickable component and plays squash and shake effects on it.
 * Both effects go through the owning actor, so the component must be attached to one first.
 */
using UnityEngine;

public class ViewMapNode : ActorComponent {
	public MetaMapNode graphNode;
	public MovieClip visual;

	public ViewMapNode(MovieClip pVisual) {
		visual = pVisual;
		visual.buttonMode = true;
	}

	public void snapOn() {
		EffectSquashUI.addToActorWithSpecificDisplayObj(actor, visual);
	}

	public void showAnimStartLevel() {
		EffectShakeUI.addToActor(actor, visual, 0, 50);
	}

	public override void refresh() {
		base.refresh();
	}

	public void prepareForAnimComplete() {
	}
}
