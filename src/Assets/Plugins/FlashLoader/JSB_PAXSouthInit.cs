/*
 * PROMO startup with debug flags off that goes straight to starting from the intro, with no invite
 * check. It adds a key combo that turns on promo AI and the debug flags.
 */
using UnityEngine;

namespace Assets.Plugins.FlashLoader {
	/// <summary>
	/// Paxsouth version of release
	/// </summary>
	public class JSB_PAXSouthInit : JSB_Init {

		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.PROMO;
			VersionInfo.isFastSkip = false;
			VersionInfo.isDebug = false;

			VersionInfo.DEBUG_1000HP = false;
			init();
		}

		override protected void Update() {
			base.Update();

			// Holding Q and P together turns on promoAI, fast skip, debug and 1000HP. Nothing here
			// turns them back off.
			if (Input.GetKey (KeyCode.Q) && Input.GetKey (KeyCode.P)) {
				VersionInfo.promoAI = true;
				VersionInfo.isFastSkip = true;
				VersionInfo.isDebug = true;
				VersionInfo.DEBUG_1000HP = true;
			}

		}

		override protected void InitFinished() {
			base.InitFinished();
			mainGame.startFromIntro();
		}
	}

}
