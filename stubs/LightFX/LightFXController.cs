// Stand-in for the AlienFX managed wrapper (LightFXController, ILightFXController, LFX_Result, LFX_Position).
// No lighting device is present on this machine, so it starts without one and lights nothing.
namespace AlienFXManagedWrapper {
	public enum LFX_Result {
		LFX_Success = 0,
		LFX_Error_NoInit = 2,
		LFX_Error_NoDevs = 3
	}

	public enum LFX_Position : uint {
		LFX_All = 0x07FFFFFF
	}

	public interface ILightFXController {
		LFX_Result LFX_Initialize();
		LFX_Result LFX_Light(LFX_Position position, uint color);
		LFX_Result LFX_Update();
		LFX_Result LFX_Release();
	}

	public class LightFXController : ILightFXController {
		/// <summary>The lighting devices found; there are none here.</summary>
		private int deviceCount;
		private bool initialized;

		/// <summary>Looks for devices and finds none, so the caller keeps its lights off.</summary>
		public LFX_Result LFX_Initialize() {
			deviceCount = 0;
			initialized = true;
			return deviceCount > 0 ? LFX_Result.LFX_Success : LFX_Result.LFX_Error_NoDevs;
		}

		public LFX_Result LFX_Light(LFX_Position position, uint color) {
			return Status();
		}

		public LFX_Result LFX_Update() {
			return Status();
		}

		public LFX_Result LFX_Release() {
			if (!initialized) return LFX_Result.LFX_Error_NoInit;
			initialized = false;
			return LFX_Result.LFX_Success;
		}

		private LFX_Result Status() {
			if (!initialized) return LFX_Result.LFX_Error_NoInit;
			return deviceCount > 0 ? LFX_Result.LFX_Success : LFX_Result.LFX_Error_NoDevs;
		}
	}
}
