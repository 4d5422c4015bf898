/*
 * Startup with the ONLINE_TEST version type and without saves that joins a pending lobby invite if
 * there is one, otherwise plays the intro video.
 */
using UnityEngine;

namespace Assets.Plugins.FlashLoader {
	public class JSB_OnlineTestInit : JSB_Init {

		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.ONLINE_TEST;
			VersionInfo.useSave = false;
			init();
		}

		override protected void InitFinished() {
			base.InitFinished();
			
			if (JoinInvitedLobbyIfAny())
				return;

			mainGame.StartIntroVideo(new Callback(mainGame.startFromIntro));
		}
	}

}
