/*
 * Debug startup without saves, with story-level skipping, resource-first loading and the 1000HP
 * flag. After initialization it jumps to the map after the TUTO_2 checkpoint and then validates
 * the sound files, unless a lobby invite is joined first.
 */
namespace Assets.Plugins.FlashLoader {

	public class JSB_DebugPrinomexInit : JSB_Init {

		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isDebug = true;
			
			VersionInfo.useSave = false;

			VersionInfo.DEBUG_skipStoryLevelsCheat = true;
			VersionInfo.DEBUG_tryToLoadFromResourceFirst = true;

            VersionInfo.DEBUG_1000HP = true;


            init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();

			if (JoinInvitedLobbyIfAny())
				return;

            MainGame.instance.DEBUG_startFromMapAfterCompleted (ModelStoryCheckpointEnum.TUTO_2, true);
            
            ModelSoundEnum.validateFiles();

		}


	}
}
