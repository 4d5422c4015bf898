// Stand-in for UnityEngine.Camera (Unity is not here): nothing is drawn; the camera keeps the colour that
// the screen is cleared to.
namespace UnityEngine {
	public class Camera : Behaviour {
		public Color backgroundColor;
	}
}
