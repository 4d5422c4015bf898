/*
 * Ends the final story level: unlocks the achievement and fades to white over four times
 * NUM_FRAME_TO_BLACK. It then marks story mode completed, completes the level for PLAYER_1 and,
 * after a timer of 2000, starts the ending video behind a white flash.
 */
using Assets.src.com.jsb.effect;
using flash.display;

internal class LogicItllItsOverEndLevel : LogicEndLevel
{
    ActorTillItsOverLevelLogic actorTillItsOverLevelLogic;

    public LogicItllItsOverEndLevel(ActorTillItsOverLevelLogic actorTillItsOverLevelLogic)
        : base(actorTillItsOverLevelLogic)
    {
        this.actorTillItsOverLevelLogic = actorTillItsOverLevelLogic;
    }

    public override void onCompleteLastCheckpoint()
    {
        AchievementManager.UnlockAchievement(ModelAchievementEnum.ACH_STORY_6);
        EffectFlashColorFadeIn.create(0xFFFFFF, NUM_FRAME_TO_BLACK*4, new Callback(onFadeOut));
    }

    void onFadeOut()
    {
        MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode = true;
        quickComplete(ModelPlayerEnum.PLAYER_1);
        CallbackTimerEffect.addWaitCallFctToActor(MainGame.dummyActor,startVideo, 2000, true);
    }

    private void startVideo()
    {
        EffectFlashColor.create(0xFFFFFF, NUM_FRAME_TO_BLACK);
        FullScreenVideo.createEndingVideo();
    }
}
