/*
 * PROMO startup without saves and with story-level skipping on that plays the intro video and then
 * starts from the intro.
 */
namespace Assets.Plugins.FlashLoader {
	public class JSB_PromoInit : JSB_Init {

		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.PROMO;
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
