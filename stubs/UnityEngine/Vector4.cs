// Stand-in for UnityEngine.Vector4 (Unity is not here): four floats, as shader parameters take them.
namespace UnityEngine {
	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public void Set(float newX, float newY, float newZ, float newW) {
			x = newX;
			y = newY;
			z = newZ;
			w = newW;
		}
	}
}
