namespace Assets.Plugins.FlashLoader {

	/// <summary>
	/// Same as Debug mode, but with Release versionType (Online, PowerSlides, levels, etc)
	/// </summary>
	public class JSB_BalancingInit : JSB_Init {

		/// <summary>
		/// A release build with the debug flag on and both volumes at full.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isDebug = true;
			JukeBox.MUSIC_VOLUME = 1f;
			JukeBox.SFX_VOLUME = 1f;

			init();
		}

		override protected void InitFinished() {
			base.InitFinished();
			
			// A pending lobby invite takes over the start-up; the normal entry runs only when
			// there is none.
			if (JoinInvitedLobbyIfAny())
				return;

			MainGame.instance.startRelease();
		}

	}
}
