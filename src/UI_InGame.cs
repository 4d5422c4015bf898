/*
 * In-game HUD that builds a checkpoint progress view from its progressMc child and the level
 * logic; its two start methods run that view's intro and outro.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
public class UI_InGame : UIBase
{
    public ViewCheckpointProgress viewProgress;

    private ActorNormalLevelLogic actorNormal;

    public UI_InGame(ActorNormalLevelLogic pActorNormal)
        : base(ModelFlashAnimationEnum.UI_INGAME_ANIM)
    {
        actorNormal = pActorNormal;
        viewProgress = new ViewCheckpointProgress(this, progressMc, actorNormal);
        refresh();
    }

    public void startProgressIntro()
    {
        viewProgress.startAnim();
    }

    public void startProgressOutro()
    {
        viewProgress.animOutro();
    }

    /// <summary>
    /// The child clip is looked up by name on each access.
    /// </summary>
    public MovieClip progressMc => (MovieClip)visual.getChildByName("progressMc");
}
