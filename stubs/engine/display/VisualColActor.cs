// Stands in for the engine's VisualColActor: an actor whose hit shapes come from the clips of its visual.
using System.Collections.Generic;
using flash.display;

namespace Assets.Plugins.jalvelix.jalvelixEngine.animation {
	public class VisualColActor : Actor {
		// The clips whose shapes are this actor's hit shapes.
		public List<MovieClip> visualCollisions = new List<MovieClip>();

		public VisualColActor() {
			Init();
		}

		// Sets the actor up; pooled actors run it again when they are reused.
		public virtual void Init() {
		}

		public void CheckNewCollisions(MovieClip visual) {
			if (visual != null && !visualCollisions.Contains(visual)) visualCollisions.Add(visual);
		}

		public void RemoveVisualCollisions() {
			visualCollisions.Clear();
		}

		public override void destroy() {
			base.destroy();
			RemoveVisualCollisions();
		}
	}
}
