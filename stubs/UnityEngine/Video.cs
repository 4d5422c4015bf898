// Stand-in for UnityEngine.Video.VideoPlayer (Unity is not here). No video is decoded or shown: a video
// plays as empty, so it reaches its end (loopPointReached) on the frame after Play.
namespace UnityEngine.Video {
	public enum VideoRenderMode {
		CameraFarPlane
	}

	public class VideoPlayer : MonoBehaviour {
		public delegate void EventHandler(VideoPlayer source);

		public VideoRenderMode renderMode;
		public string url;
		public bool isLooping = true;
		public event EventHandler loopPointReached;
		private bool playing;

		public void Play() {
			playing = true;
		}

		private void Update() {
			if (!playing) return;
			// The empty video is at its end: it stops unless it loops, and says so.
			if (!isLooping) playing = false;
			if (loopPointReached != null) loopPointReached(this);
		}
	}
}
