/*
 * Debug startup without saves and with story select forced that plays the intro video and then
 * starts from the intro.
 */
namespace Assets.Plugins.FlashLoader {
	
	public class JSB_ForAudioGuys : JSB_Init {
		
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = true;
			
			VersionInfo.useSave = false;

			VersionInfo.DEBUG_1000HP = false;
			VersionInfo.DEBUG_skipStoryLevelsCheat = false;
			VersionInfo.DEBUG_ForceStorySelect = true;
			
			init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();
			
			if (JoinInvitedLobbyIfAny())
				return;

			// This is set after initialization, so it replaces the controller type that
			// SetControllerTypeByPlatform chose during SyncInit.
			VersionInfo.controllerType = VersionInfo.ControllerType.SPACE;
			mainGame.StartIntroVideo(new Callback(mainGame.startFromIntro));
		}
	}
}
