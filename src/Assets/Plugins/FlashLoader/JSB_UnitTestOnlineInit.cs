namespace Assets.Plugins.FlashLoader {
	
	/// <summary>
	/// Fresh instance of the game added with fast skip, reasonably fast transition, skip available from anywhere, etc...
	/// </summary>
	public class JSB_UnitTestOnlineInit : JSB_Init {
		
		/// <summary>
		/// Rumble off, no save, 0.1 volume; goes straight to the online challenge test without
		/// checking for a lobby invite.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = true;
			VersionInfo.isDebug = true;
			VersionInfo.useSave = false;
			VersionInfo.DEBUG_DisableRumble = true;
			JukeBox.MUSIC_VOLUME = 0.1f;
			JukeBox.SFX_VOLUME = 0.1f;
			
			
			init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();
			mainGame.DEBUG_startUnitTestChallengeOnline();
		}
	}

}
