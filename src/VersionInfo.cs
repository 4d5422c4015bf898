// The build's version settings: which kind of build runs, the controller prompts shown, and the debug and promo flags the starts set.
using Rewired;

public class VersionInfo
{
	public enum VersionType {
		RELEASE,
		STEAM,
		PREMIUM,
		FREE,
		DEMO,
		PREVIEW,
		PROMO,
		PROMOTION_EVENT_DEMO,
		PAX_EAST,
		GDC_18,
		QA_2018_GDC,
		COMPETITION,
		HEX,
		STORE_WEB,
		CONSUMER_FINAL,
		ONLINE_TEST,
		Ship_Develop_Epilepsy_Compact_1080
	}

	/// <summary>
	/// The value is the frame of the button icons (InputManager.getFrameOfButtonPlatformExcludingKeyboard).
	/// </summary>
	public enum ControllerType {
		SONY = 1,
		SWITCH = 2,
		XBOX = 3,
		KEYBOARD = 4,
		NINTENDO = 5,
		SPACE = 6
	}

	public static VersionType versionType = VersionType.RELEASE;
	public static ControllerType controllerType = ControllerType.XBOX;

	public static bool useSave = true;
	public static bool isDebug = false;
	public static bool isFastSkip = false;
	public static bool skipRewire = false;
	public static bool promoAI = false;

	public static bool DEBUG_1000HP = false;
	public static bool DEBUG_ALWAYS_INTRO_PROMO_LONGLIVE = false;
	public static bool DEBUG_ChallengeFastComplete = false;
	public static bool DEBUG_CollectTriangelChallenge = false;
	public static bool DEBUG_DisableInactivityCheckOnline = false;
	public static bool DEBUG_DisableRumble = false;
	public static bool DEBUG_FastTransition = false;
	public static bool DEBUG_FORCE_ALL_COLLISIONS_VISIBLE = false;
	public static bool DEBUG_ForceStorySelect = false;
	public static bool DEBUG_freeMoveInMap = false;
	public static bool DEBUG_InvisibleSliceOWater = false;
	public static bool DEBUG_LastBoss0Life = false;
	public static bool DEBUG_skipStoryLevelsCheat = false;
	public static bool DEBUG_tryToLoadFromResourceFirst = false;

	public static bool isVersionType(VersionType pType) {
		return versionType == pType;
	}

	public static bool isControllerType(ControllerType pType) {
		return controllerType == pType;
	}

	/// <summary>
	/// The show-floor builds (the promo starts).
	/// </summary>
	public static bool isPromoVersionType() {
		return versionType == VersionType.PROMO || versionType == VersionType.PAX_EAST || versionType == VersionType.GDC_18 || versionType == VersionType.PROMOTION_EVENT_DEMO;
	}

	/// <summary>
	/// The Long Live text is shown only on the promo builds.
	/// </summary>
	public static bool promoShowTextOnLongLive() {
		return isPromoVersionType();
	}

	public static bool isUsingRewire() {
		return !skipRewire;
	}

	public static bool DEBUG_canFastLoad() {
		return isDebug && isFastSkip;
	}

	public static bool DEBUG_canFastTransition() {
		return isDebug && DEBUG_FastTransition;
	}

	/// <summary>
	/// The prompts follow the make of player 1's joystick, read from its name; an unknown make keeps XBOX prompts.
	/// </summary>
	public static void setControllerTypeBasedOnController(Joystick c) {
		if (c == null)
			return;
		string n = (c.name ?? "").ToLower();
		if (n.Contains("sony") || n.Contains("dualshock") || n.Contains("playstation")) {
			controllerType = ControllerType.SONY;
		} else if (n.Contains("switch") || n.Contains("pro controller") || n.Contains("joy-con")) {
			controllerType = ControllerType.SWITCH;
		} else if (n.Contains("nintendo")) {
			controllerType = ControllerType.NINTENDO;
		} else {
			controllerType = ControllerType.XBOX;
		}
	}
}
