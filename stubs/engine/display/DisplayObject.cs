// Stands in for the engine's flash.display.DisplayObject: a node of the display list with its position, scale, rotation, alpha and visibility (nothing is drawn).
using System;

namespace flash.display {
	public class DisplayObject {
		public string name = "";
		public DisplayObjectContainer parent;
		public float x;
		public float y;
		public float scaleX = 1f;
		public float scaleY = 1f;
		public float rotation;
		public float alpha = 1f;
		public bool visible = true;
		// False: the stage's frame tick leaves this object's own timeline alone.
		public bool updateInternal = true;
		public MetaDisplayObject metaDisplayObject;
		public FlashTransform transform = new FlashTransform();
		public bool cacheAsBitmap;

		// Size before scaling: blank art has none until someone sets it (then, as in Flash, setting the size scales).
		protected float baseWidth;
		protected float baseHeight;

		public float width {
			get { return baseWidth * Math.Abs(scaleX); }
			set { if (scaleX == 0) return; if (baseWidth != 0) scaleX = value / baseWidth * Math.Sign(scaleX); else baseWidth = value / Math.Abs(scaleX); }
		}

		public float height {
			get { return baseHeight * Math.Abs(scaleY); }
			set { if (scaleY == 0) return; if (baseHeight != 0) scaleY = value / baseHeight * Math.Sign(scaleY); else baseHeight = value / Math.Abs(scaleY); }
		}

		// The point in this object's space, in the stage's space: scale, rotation and position of each parent in turn. The
		// point given is converted in place and handed back (callers keep the result or read the point).
		public Point localToGlobal(Point p) {
			float px = p.x;
			float py = p.y;
			for (DisplayObject o = this; o != null; o = o.parent) {
				float sx = px * o.scaleX;
				float sy = py * o.scaleY;
				double r = o.rotation * Math.PI / 180.0;
				float c = (float)Math.Cos(r);
				float s = (float)Math.Sin(r);
				px = sx * c - sy * s + o.x;
				py = sx * s + sy * c + o.y;
			}
			p.x = px;
			p.y = py;
			return p;
		}

		// Tints the object with the colour 0xRRGGBB.
		public void setColorUnity(uint rgb) {
			Utils.setColorUnity(this, rgb);
		}

		// Only movie clips have a timeline: on other objects these do nothing.
		public virtual void gotoAndPlay(int f) {
		}

		public virtual void gotoAndStop(int f) {
		}
	}

	// The engine's per-object transform: colour and the flags that ask for the concatenated matrix to be recomputed.
	public class FlashTransform {
		public ColorTransform colorTransform = new ColorTransform();
		public bool mustUpdateConcatened;
		public bool forceUniform;

		public void copy(FlashTransform other) {
			colorTransform.color = other.colorTransform.color;
			forceUniform = other.forceUniform;
			mustUpdateConcatened = true;
		}
	}

	public class ColorTransform {
		public UnityEngine.Color color = new UnityEngine.Color(1f, 1f, 1f, 1f);
	}
}
