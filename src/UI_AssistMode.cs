/*
 * Assist-mode popup for a story level. It plays up to frame 24, then after a 750 timer flashes,
 * starts a staggered effect for each hero, marks assist accepted on the level logic and has the
 * players refresh their lives. After a 500 timer it closes by sending the animation to its last
 * frame, and when the animation ends it calls callbackOnEnd and destroys itself. needToShowPopup
 * decides from the checkpoint and options whether it appears.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.galdetra.effect;
using UnityEngine;

internal class UI_AssistMode : UIBase
{
    //========================================================
    //VAR
    //========================================================
    public LogicGotoFrame logicGoto;
    public ActorNormalLevelLogic logic;
    internal Callback callbackOnEnd;

    //========================================================
    //CREATE
    //========================================================
    public UI_AssistMode(ActorNormalLevelLogic pLogic)
        : base(ModelFlashAnimationEnum.UI_ASSISTMODE)
    {
        this.logic = pLogic;
        // Frame 24 is the idle point; reaching it runs onIdle once the animation gets there.
        this.logicGoto = new LogicGotoFrame(24, visual);
        this.logicGoto.callbackOnReach = new Callback(onIdle);
        addComponent(logicGoto);
        // Starts stopped on frame 1 so the goto logic drives playback.
        renderComponent.animView.gotoAndStop(1);
        // onEnd runs at the animation's final frame, which close brings about.
        LogicCallbackOnFrameEnd.addEndCallback(this, new Callback(onEnd), visual);
        px = 100f;
        py = 675f;
        refresh();
    }

    private void onIdle()
    {
        CallbackTimerEffect.addWaitCallFctToActor(this, addLifeToHero, 750, false);
    }

    private void onEnd()
    {
        // The callback is optional, and the popup is destroyed either way.
        if (this.callbackOnEnd!= null)
        {
            this.callbackOnEnd.call();
        }
        destroy();
    }
    
    //========================================================
    //FCTS
    //========================================================
    public MovieClip detailsMc
    {
        get
        {
            return (MovieClip)visual.getChildByName("detailsMc");
        }
    }

    public MovieClip sunAnimMc
    {
        get
        {
            return (MovieClip)detailsMc.getChildByName("sunAnimMc");
        }
    }

    private void addLifeToHero()
    {
        EffectFadeOut.addToActor(this, 30, 0xffffff);
        ActorObjectManager players = MainGame.instance.gameSceneManager.gameScene.heroManager;
        for (int i = 0; i < players.actorList.length; i++)
        {
            Hero player = players.actorList[i] as Hero;
            if (player == null)
            {
                continue;
            }
            FxUIHeroAssist fx = new FxUIHeroAssist(this.sunAnimMc, player);
            // Stagger is i*10+2 with i counting every actor, skipped non-heroes included, so hero
            // 0 starts at 2 and hero 1 at 12. relativeToGameSpeed false makes the delay ignore
            // game speed.
            CallbackWaitEffect callbackWaitEffect =   CallbackWaitEffect.addWaitCallbackToActor(MainGame.dummyActor, new Callback<FxUIHeroAssist>(createHeroFx, fx), i * 10 + 2);
            callbackWaitEffect.relativeToGameSpeed = false;
        }
        sunAnimMc.visible = false;
        this.logic.hasAcceptedAssistMode = true;
        this.logic.logicPlayers.refreshPlayersLivesFromAssist();
        // close only acts while idle on frame 24, so it must be queued after the goto has reached
        // it.
        CallbackTimerEffect.addWaitCallbackToActor(this, new Callback(close), 500, false);
    }

    private void createHeroFx(FxUIHeroAssist fx)
    {
         fx.startAnim();
         JukeBox.playSound(ModelSoundEnum.SFX_HEX_CHALLENGE_RIBBON_TO_COIN,.25f);
    }

    /// <summary>
    /// False for TOWER_BOSS_3, TUTORIAL, when assist mode is already enabled or the player asked
    /// not to be asked again; otherwise true.
    /// </summary>
    public static bool needToShowPopup(ModelStoryCheckpoint modelSong)
    {
        if (modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_3))
        {
            return false;
        }
        if (modelSong.isEquals(ModelStoryCheckpointEnum.TUTORIAL))
        {
            return false;
        }
        if (MetaGameProgress.instance.metaOptions.metaOptionsSettings.assistModeEnabled)
        {
            return false;
        }
        if (MetaGameProgress.instance.metaOptions.metaOptionsSettings.stopAskingAssistMode)
        {
            return false;
        }

        MetaSongProgress progress = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(modelSong);
        return true;
    }
    /// <summary>
    /// Ignored unless idle on the target frame. Once idle, it sets the target to the last frame, so
    /// the animation plays out and triggers onEnd.
    /// </summary>
    public void close()
    {
        if (!this.isIdle())
        {
            return;
        }
        logicGoto.setFrameToLast();
    }

    bool isIdle()
    {
        if (!this.logicGoto.isOnFrame())
        {
            return false;
        }
        return true;
    }
}
