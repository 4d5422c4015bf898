/*
 * Startup without debug flags and without saves that goes straight to the main game's map-loading
 * sequence after shared initialization. Unlike most variants, it never checks for a lobby invite.
 */
namespace Assets.Plugins.FlashLoader {
	
	public class JSB_DebugMapLoaderInit : JSB_Init {
		
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = false;
			
			VersionInfo.useSave = false;

			VersionInfo.DEBUG_1000HP = false;
            VersionInfo.DEBUG_skipStoryLevelsCheat = false;
			
			init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();
            mainGame.DEBUG_StartMapLoadingSequence();

        }
	}
}
