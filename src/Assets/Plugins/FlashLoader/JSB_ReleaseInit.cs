/*
 * Release startup with debug flags off that joins a pending lobby invite if there is one,
 * otherwise calls startRelease.
 */
namespace Assets.Plugins.FlashLoader {
	
	/// <summary>
    /// Release version
    /// </summary>
	public class JSB_ReleaseInit : JSB_Init {
		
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

			MainGame.instance.startRelease();
		}
	}
}
