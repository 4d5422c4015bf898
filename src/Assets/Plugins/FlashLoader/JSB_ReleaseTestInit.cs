
/*
 * Release startup with debug flags off but story-level skipping on. It joins a pending invite if
 * there is one, otherwise plays the intro video.
 */
namespace Assets.Plugins.FlashLoader {
	
	
	/// <summary>
	/// Release version
	/// </summary>
	public class JSB_ReleaseTestInit : JSB_Init {
		
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = false;
			
			VersionInfo.DEBUG_1000HP = false;
            VersionInfo.DEBUG_skipStoryLevelsCheat = true;
            init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();

            if (JoinInvitedLobbyIfAny())
				return;

            mainGame.StartIntroVideo(new Callback(mainGame.startFromIntro));
        }
	}
}
