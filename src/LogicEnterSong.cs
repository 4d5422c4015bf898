/*
 * Drives one song node on the map: it shows or hides the shared level-details panel as the hero
 * arrives at or leaves the node, and starts the level when the player acts on it. onAction gates
 * entry and then calls EnterLevel. EnterLevel hides the hero and plays an entry effect whose frame
 * callbacks run shake1, shake2 and afterAnim in turn. afterAnim starts a color flash whose end
 * calls toIngame, which hands the song progress to the map UI. A callback set through
 * SetSpecialEnterLevel replaces that whole chain.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicEnterSong : LogicEnterNode
{
    public MetaSongProgress metaLevelProgress;

    private LogicMap logicMap;

    /// <summary>
    /// When set, EnterLevel calls this instead of the standard effect, camera, sound and in-game
    /// transition.
    /// </summary>
    private Callback specialEnterLevel;

    /// <summary>
    /// Called from EnterLevel after the effect starts; it is skipped when specialEnterLevel is set.
    /// </summary>
    public Callback callbackOnEnter;

    /// <summary>
    /// When true, EnterLevel moves the camera from following the hero to following the entry
    /// effect.
    /// </summary>
    private bool camFixOpenNode;

    public LogicEnterSong(MetaMapNode pNode, MetaSongProgress pMetaLevelProgress, LogicMap i_LogicMap, bool i_CamFixOpenNode)
        : base(pNode)
    {
        metaLevelProgress = pMetaLevelProgress;
        logicMap = i_LogicMap;
        camFixOpenNode = i_CamFixOpenNode;
    }

    protected override void onExit()
    {
        hideDetails();
    }

    protected override void onReached()
    {
        // The panel stays hidden for VOLCAN_ENTRY_1 and for completed songs, but TOWER_BOSS_2
        // shows it even when completed.
        if (!metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_2) && (metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1) || metaLevelProgress.isCompleted()))
        {
            hideDetails();
        }
        else
        {
            showLevelDetails();
        }
    }

    public void SetSpecialEnterLevel(Callback i_SpecialEnterLevel)
    {
        specialEnterLevel = i_SpecialEnterLevel;
    }

    protected override void onAction()
    {
        // TOWER_BOSS_2 bypasses this gate; any other song is ignored while map control is disabled
        // or once it is completed.
        if (!metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TOWER_BOSS_2) && (!getActorMapLogic().controlFromMap.enabled || metaLevelProgress.isCompleted()))
        {
            return;
        }
        if (metaLevelProgress.isNull())
        {
            return;
        }
        // A greyed-out soundtrack does not enter the level; instead it asks the map UI, if one is
        // open, to complete the node.
        if (metaLevelProgress.modelSong.modelSoundTrack.isGreyedOutInPractice())
        {
            UI_Map uI_Map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
            if (uI_Map != null)
            {
                uI_Map.DEBUG_completeNode();
            }
        }
        else if (!UIBase.hasAPopupUI())
        {
            EnterLevel();
        }
    }

    private void EnterLevel()
    {
        getActorMapLogic().fxMap.logicMap.logicNavigateInMap.enabled = false;
        getActorMapLogic().fxMap.logicMap.logicMapLevelDetails.onEnterLevel();
        // The hero position is read before the hero is hidden, and the effect is spawned at that
        // point.
        int heroX = (int)getActorMapLogic().heroCursor.px;
        int heroY = (int)getActorMapLogic().heroCursor.py;
        getActorMapLogic().heroCursor.heroRenderer.animView.anim.visible = false;
        getActorMapLogic().heroCursor.heroRenderer.animShadowView.anim.visible = false;
        // The special path returns early, so the effect, camera switch, sound, callbackOnEnter and
        // music fade below are all skipped.
        if (specialEnterLevel != null)
        {
            specialEnterLevel.call();
            return;
        }
        GameEffectPlayOnce gameEffectPlayOnce;
        if (metaLevelProgress.modelSong.isBossBattle())
        {
            gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_ENTER_LEVEL_BOSS, heroX, heroY);
            // Boss effect schedule: shakes at frames 37 and 112, then afterAnim at 147.
            gameEffectPlayOnce.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(shake1), 37);
            gameEffectPlayOnce.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(shake2), 112);
            gameEffectPlayOnce.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(afterAnim), 147);
        }
        else
        {
            // Non-boss songs get their entry animation from logicMap per song, with a shorter
            // schedule of 32, 97 and 127.
            gameEffectPlayOnce = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.foreFxVisual, logicMap.GetEnterNodeAnim(metaLevelProgress.modelSong), heroX, heroY);
            gameEffectPlayOnce.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(shake1), 32);
            gameEffectPlayOnce.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(shake2), 97);
            gameEffectPlayOnce.renderComponent.animView.addCallbackOnFrameSameFrameOrGreater(new Callback(afterAnim), 127);
        }
        if (camFixOpenNode)
        {
            getActorMapLogic().cameraLogic.follow.enabled = false;
            CameraFlash.mainCamera.addComponent(new FollowActorComponent(gameEffectPlayOnce));
        }
        if (metaLevelProgress.modelSong.canPlayEnterSongSoundInStory())
        {
            playSound();
        }
        if (callbackOnEnter != null)
        {
            callbackOnEnter.call();
        }
        LogicMap_Music.fadeMusicInstanceToDestroy();
    }

    private void shake2()
    {
        // shake2 is shake1's 25 by 25 shake plus a kick-back of 50.
        EffectShakeUI.addToActor(MainGame.dummyActor, CameraFlashContainers.instance.container, 25, 25);
        EffectKickBackUI.addToActor(MainGame.dummyActor, CameraFlashContainers.instance.container, 0f, 50f);
    }

    private void shake1()
    {
        EffectShakeUI.addToActor(MainGame.dummyActor, CameraFlashContainers.instance.container, 25, 25);
    }

    private void playSound()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_MAP_NODE_SELECT);
    }

    public void afterAnim()
    {
        // As the last frame callback, afterAnim leads to toIngame only when this fade-in ends.
        EffectFlashColorFadeIn.create(0u, 60, new Callback(toIngame));
    }

    private void toIngame()
    {
        // If no UI_Map is open, the transition is skipped.
        UI_Map uI_Map = UIBase.manager.getFirst(typeof(UI_Map)) as UI_Map;
        if (uI_Map != null)
        {
            uI_Map.toIngame(metaLevelProgress);
        }
    }

    private void hideDetails()
    {
        getActorMapLogic().fxMap.logicMap.logicMapLevelDetails.hide();
    }

    private void showLevelDetails()
    {
        // Null progress and secret songs never show the panel.
        if (metaLevelProgress.isNull() || metaLevelProgress.modelSong.isSecret())
        {
            return;
        }
        LogicMapLevelDetails logicMapLevelDetails = getActorMapLogic().fxMap.logicMap.logicMapLevelDetails;
        // The panel is placed first, using the song's own vertical offset, and then filled with
        // the progress data.
        logicMapLevelDetails.placeOnNode(node, metaLevelProgress.modelSong.getYOffsetOfLevelDetails());
        logicMapLevelDetails.showLevel(metaLevelProgress);
    }

    public override bool isMyNodeFromSongProgress(MetaSongProgress pNode)
    {
        // Matching is by song model rather than by progress object, so any progress for the same
        // song matches.
        if (pNode.modelSong.isEquals(metaLevelProgress.modelSong))
        {
            return true;
        }
        return false;
    }
}
