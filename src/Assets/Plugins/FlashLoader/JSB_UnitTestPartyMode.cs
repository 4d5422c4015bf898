/*
 * Debug start-up that switches on fast skip and debug mode, turns off saving and rumble, and sets
 * music and sound volume to 0.1 before running the base init. When init finishes, it starts the
 * party-mode unit test.
 */
namespace Assets.Plugins.FlashLoader {
    class JSB_UnitTestPartyMode : JSB_Init {

        private void Start() {
            VersionInfo.versionType = VersionInfo.VersionType.Ship_Develop_Epilepsy_Compact_1080;
            VersionInfo.isFastSkip = true;
            VersionInfo.isDebug = true;

            VersionInfo.useSave = false;
            VersionInfo.DEBUG_DisableRumble = true;

            JukeBox.MUSIC_VOLUME = 0.1f;
            JukeBox.SFX_VOLUME = 0.1f;

            base.init();
        }


        protected override void InitFinished() {
            base.InitFinished();

            mainGame.DEBUG_startUnitTestPartyMode();
        }
    }
}
