/*
 * Startup with the PAX_EAST version type, without saves and with story-level skipping, that plays
 * the intro video and then starts from the intro.
 */
namespace Assets.Plugins.FlashLoader {
	/// <summary>
	/// Paxeast version of release
	/// </summary>
	public class JSB_PromoPAXEast18Init : JSB_Init {

		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.PAX_EAST;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = false;
			
			VersionInfo.useSave = false;
			
			VersionInfo.DEBUG_1000HP = false;
			VersionInfo.DEBUG_skipStoryLevelsCheat = true;
			init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();
			mainGame.StartIntroVideo(new Callback(mainGame.startFromIntro));
		}
	}

}
