namespace Assets.Plugins.FlashLoader {

	/// <summary>
	/// Fresh instance of the game added with fast skip, reasonably fast transition, skip available from anywhere, etc...
	/// </summary>
	public class JSB_DebugInit : JSB_Init {

		/// <summary>
		/// Debug build with rumble and the online inactivity check turned off, no save, quarter
		/// volume.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = true;
			VersionInfo.isDebug = true;
			VersionInfo.DEBUG_DisableRumble = true;

			VersionInfo.useSave = false;
			VersionInfo.DEBUG_ForceStorySelect = true;
			VersionInfo.DEBUG_FastTransition = true;
			VersionInfo.DEBUG_DisableInactivityCheckOnline = true;
			VersionInfo.DEBUG_tryToLoadFromResourceFirst = true;

            JukeBox.MUSIC_VOLUME = 0.25f;
			JukeBox.SFX_VOLUME = 0.25f;


			init();
		}

		override protected void InitFinished() {
			base.InitFinished();

			if (JoinInvitedLobbyIfAny())
				return;

            // Steam achievements are cleared and bp is set to 1000 on every start, then the main
            // menu opens directly.
            MainGame.instance.DEBUG_clearSteamAchievements();

            MetaGameProgress.instance.metaPlayerProfile.bp = 1000;

			UI_MainMenu02.create();
		}

	}
}
