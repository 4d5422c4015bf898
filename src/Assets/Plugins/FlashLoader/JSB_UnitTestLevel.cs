namespace Assets.Plugins.FlashLoader {

	/// <summary>
	/// Fresh instance of the game added with fast skip, reasonably fast transition, skip available from anywhere, etc...
	/// </summary>
	public class JSB_UnitTestLevel : JSB_Init {

		/// <summary>
		/// Fast skip and debug at 0.1 volume with no save, running the unit test playlist.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = true;
			VersionInfo.isDebug = true;
			VersionInfo.useSave = false;
			VersionInfo.DEBUG_ForceStorySelect = true;
			VersionInfo.DEBUG_tryToLoadFromResourceFirst = true;

			JukeBox.MUSIC_VOLUME = 0.1f;
			JukeBox.SFX_VOLUME = 0.1f;


			init();
		}

		override protected void InitFinished() {
			base.InitFinished();
			
			if (JoinInvitedLobbyIfAny())
				return;
			
			mainGame.DEBUG_startUnitTestPlaylist();
		}
	}
}
