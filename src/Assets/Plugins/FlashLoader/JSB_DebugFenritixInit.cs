using UnityEngine;

namespace Assets.Plugins.FlashLoader {
	/// <summary> 
	/// Fresh instance of the game added with fast skip, reasonably fast transition, skip available from anywhere, etc... 
	/// </summary>

	public class JSB_DebugFenritixInit : JSB_Init {
		/// <summary>
		/// Debug settings with 1000 HP, heading straight into a single song level.
		/// </summary>
		void Start() {
			VersionInfo.versionType = VersionInfo.VersionType.RELEASE;
			VersionInfo.isFastSkip = true;
			VersionInfo.isDebug = true;
			
			VersionInfo.useSave = false;
			VersionInfo.DEBUG_ForceStorySelect = true;
			
			VersionInfo.DEBUG_skipStoryLevelsCheat = true;
			VersionInfo.DEBUG_tryToLoadFromResourceFirst = true;
			VersionInfo.DEBUG_1000HP = true;
			
			JukeBox.MUSIC_VOLUME = 0.25f;
			JukeBox.SFX_VOLUME = 0.25f;
			
			init();
		}

        override protected void InitFinished()
        {
            base.InitFinished();

            // The frame rate is capped at 60 after the base init.
            Application.targetFrameRate = 60;

            if (JoinInvitedLobbyIfAny())
				return;
				
			VersionInfo.skipRewire = false;
			
			NormalLevelScene.startFromModelSong(ModelSoundTrackEnum.CHRONOS);
        }
    }
}
