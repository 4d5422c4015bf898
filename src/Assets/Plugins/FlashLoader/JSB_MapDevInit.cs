namespace Assets.Plugins.FlashLoader {

	/// <summary>
	/// Fresh instance of the game added with fast skip, reasonably fast transition, skip available from anywhere, etc...
	/// </summary>
	public class JSB_MapDevInit : JSB_Init {

		/// <summary>
		/// Debug with fast skip, 1000 HP and the save kept, at 0.2 volume.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = true;
			VersionInfo.isDebug = true;

			VersionInfo.DEBUG_1000HP = true;

			VersionInfo.useSave = true;
			JukeBox.MUSIC_VOLUME = 0.2f;
			JukeBox.SFX_VOLUME = 0.2f;
			
			init();
		}

		/// <summary>
		/// Goes straight into CAVERN_3; a lobby invite is not checked.
		/// </summary>
		override protected void InitFinished() {
			base.InitFinished();
			
			NormalLevelScene.startFromModelSong(ModelStoryCheckpointEnum.CAVERN_3);
		}
	}
}
