/*
 * Pauses a single level. When pausing is allowed, pressing pause pauses any open start or vote
 * screens, stops the level and its music and opens the pause menu. Resuming may first show the
 * assist-mode popup, then unpauses those screens and restarts the music where it stopped.
 * wasPlaying, positionBeforePause and wasAssistOn carry state from pause to unpause, so pause must
 * run first.
 */
using UnityEngine;

public class LogicUIPause : ActorComponent
{
    public ActorNormalLevelLogic actorNormalLevel;
    public float wait;
    public float waitTotal = 5;
    bool wasPlaying;
    float positionBeforePause;
    UI_PopUpNew popupNew;
    bool wasAssistOn;

    public LogicUIPause(ActorNormalLevelLogic pActorNormalLevel)
    {
        actorNormalLevel = pActorNormalLevel;
    }

    public override void update()
    {
        base.update();
        if (inputPause() && canPause())
        {
           pause();
        }
    }

    private void StayMultiPlayerGame()
    {
        popupNew = null;
        HeroControl.PAUSE_CONTROL = false;
    }

    public void pause()
    {
        pauseOtherUIs();
        // Recorded so that resume can tell whether assist was switched on during the pause.
        wasAssistOn = actorNormalLevel.isAssistModeOn();
        UI_PauseNew ui_pauseNew = new UI_PauseNew(getSong());
        ui_pauseNew.callbackOnResume = new Callback(checkForAssistAndUnpause);
        pauseGameWithoutMenu();
    }

    private void pauseOtherUIs()
    {
        UI_ChallengeStart challengeStart = UIBase.manager.getFirst(typeof (UI_ChallengeStart)) as UI_ChallengeStart;
        if (challengeStart != null) challengeStart.pause();
        UI_PlaylistStart playlistStart = UIBase.manager.getFirst(typeof (UI_PlaylistStart)) as UI_PlaylistStart;
        if (playlistStart != null) playlistStart.pause();
        UI_VoteSongs voteSongs = UIBase.manager.getFirst(typeof (UI_VoteSongs)) as UI_VoteSongs;
        if (voteSongs != null) voteSongs.pause();
        UI_SelectYourBeat selectYourBeat = UIBase.manager.getFirst(typeof (UI_SelectYourBeat)) as UI_SelectYourBeat;
        if (selectYourBeat != null) selectYourBeat.pause();
        
    }

    private void unpauseOtherUIs()
    {
        UI_ChallengeStart challengeStart = UIBase.manager.getFirst(typeof (UI_ChallengeStart)) as UI_ChallengeStart;
        if (challengeStart != null) challengeStart.unpause();
        UI_PlaylistStart playlistStart = UIBase.manager.getFirst(typeof (UI_PlaylistStart)) as UI_PlaylistStart;
        if (playlistStart != null) playlistStart.unpause();
        UI_VoteSongs voteSongs = UIBase.manager.getFirst(typeof (UI_VoteSongs)) as UI_VoteSongs;
        if (voteSongs != null) voteSongs.unpause();
        UI_SelectYourBeat selectYourBeat = UIBase.manager.getFirst(typeof (UI_SelectYourBeat)) as UI_SelectYourBeat;
        if (selectYourBeat != null) selectYourBeat.unpause();
    }

    ModelStoryCheckpoint getSong()
    {
        // A missing song or model gives ModelStoryCheckpointEnum.NULL rather than null.
        if (actorNormalLevel.metaSong == null) return ModelStoryCheckpointEnum.NULL;
        if (actorNormalLevel.metaSong.modelSong == null) return ModelStoryCheckpointEnum.NULL;
        return actorNormalLevel.metaSong.modelSong;
    }

    public void pauseGameWithoutMenu()
    {
        actorNormalLevel.pause(true);
        // Music counts as playing only if it exists and its dynamic sound is playing; its position
        // is saved before stopping.
        wasPlaying = actorNormalLevel.music != null && actorNormalLevel.music.sfxViewDynamic.isPlaying;
        if (wasPlaying)
        {
            positionBeforePause = actorNormalLevel.music.sfxViewDynamic.position;
            actorNormalLevel.music.sfxViewDynamic.stop();
        }
    }

    public void checkForAssistAndUnpause()
    {
        if (shouldShowAssistPopup())
        {
            UI_AssistMode popup = new UI_AssistMode(actorNormalLevel);
            // unpause runs once the assist popup ends.
            popup.callbackOnEnd = new Callback(unpause);
        } else
        {
            unpause();
        }
    }

    public void unpause()
    {        
        unpauseOtherUIs();
        actorNormalLevel.pause(false);
        // Music restarts from the saved position only if it was playing at pause.
        if (wasPlaying)
        {
            actorNormalLevel.music.sfxViewDynamic.position = positionBeforePause;
            actorNormalLevel.music.sfxViewDynamic.play();
        }
    }


    bool shouldShowAssistPopup()
    {
        // The popup shows only when assist was off at pause and is on now.
        if (wasAssistOn) return false;
        if (!actorNormalLevel.isAssistModeOn()) return false;
        return true;
    }

    bool canPause()
    {
        // Checks run in order: global matchmaking and open new-player or challenge-result screens
        // always block; party mode then allows pausing even when every hero is dead.
        if (actorNormalLevel.getTypeOfGameplay().isGlobalMatchMaking()) return false;
        if (UIBase.manager.hasInstanceOf(typeof (UI_NewPlayer))) return false;
        if (UIBase.manager.hasInstanceOf(typeof (UI_ChallengeResultBase))) return false;
        if (actorNormalLevel.getTypeOfGameplay().isPartyMode())
        {
            return true;
        }
        if (actorNormalLevel.logicPlayers.isAllHeroDead())return false;

        // Without a song, pausing is allowed only while a challenge start, playlist start or vote
        // screen is shown.
        if (actorNormalLevel.metaSong == null || actorNormalLevel.metaSong.modelSong == null)
        {
            if (UIBase.manager.hasInstanceOf(typeof (UI_ChallengeStart))) return true;
            if (UIBase.manager.hasInstanceOf(typeof (UI_PlaylistStart))) return true;
            if (UIBase.manager.hasInstanceOf(typeof (UI_VoteSongs))) return true;
            return false;
        }
        return true;
    }

    bool inputPause()
    {
        return InputManager.inputPause();
    }

    public override void destroy()
    {
        
        base.destroy();
        if (popupNew != null) popupNew.destroy();
    }
}
