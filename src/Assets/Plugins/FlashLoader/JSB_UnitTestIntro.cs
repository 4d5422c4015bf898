namespace Assets.Plugins.FlashLoader {
	
	/// <summary>
	/// Used to see the real-ish beginning of the game.
	/// </summary>
	public class JSB_UnitTestIntro : JSB_Init {
		
		/// <summary>
		/// Release flags, then the intro test sequence.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = false;
			
			VersionInfo.DEBUG_1000HP = false;
			init();
		}
		
		override protected void InitFinished() {
			base.InitFinished();

			if (JoinInvitedLobbyIfAny())
				return;

			
			MainGame.instance.UnitTestIntro();
		}
	}
}
