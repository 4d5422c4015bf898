
/*
 * Startup with the GDC_18 version type, with debug flags and saves off, that plays the intro video
 * and then starts from the intro.
 */
namespace Assets.Plugins.FlashLoader {
	
	
	public class JSB_PromoGDC18Init : JSB_Init {
		
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.GDC_18;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = false;
			
			VersionInfo.useSave = false;
			
			VersionInfo.DEBUG_1000HP = false;
			VersionInfo.DEBUG_skipStoryLevelsCheat = false;
			init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();
			mainGame.StartIntroVideo(new Callback(mainGame.startFromIntro));
		}
	}
}
