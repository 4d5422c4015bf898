/*
 * Debug startup that runs a fresh game without saves, with fast skip and story cheats at quarter
 * volume. It marks story mode as completed before starting from the intro, unless a pending lobby
 * invite is joined instead.
 */
namespace Assets.Plugins.FlashLoader {

	/// <summary>
	/// Fresh instance of the game added with fast skip, reasonably fast transition, skip available from anywhere, etc...
	/// </summary>
	public class JSB_DebugBedInit : JSB_Init {

		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = true;
			VersionInfo.isDebug = true;
			
			VersionInfo.useSave = false;
			VersionInfo.skipRewire = false;
			VersionInfo.DEBUG_ForceStorySelect = true;
			
			VersionInfo.DEBUG_skipStoryLevelsCheat = true;
			VersionInfo.DEBUG_tryToLoadFromResourceFirst = true;
			VersionInfo.DEBUG_1000HP = false;

			JukeBox.MUSIC_VOLUME = 0.25f;
			JukeBox.SFX_VOLUME = 0.25f;
			


			init();
		}

		override protected void InitFinished() {
			base.InitFinished();
			
			if (JoinInvitedLobbyIfAny())
				return;

			// This runs after loading has finished, so it overrides whatever story progress the
			// loading step left in place.
			MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode = true;
			MainGame.instance.startFromIntro();
		}

		private void AfterSeizureWarning() {
			mainGame.StartIntroVideo(new Callback(mainGame.startFromIntro));
		}

	}
}
