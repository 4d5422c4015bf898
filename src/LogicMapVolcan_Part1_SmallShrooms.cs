/*
 * Lights up the small mushrooms on the volcano map. The constructor collects child clips named
 * champ_LightUp_0, champ_LightUp_1 and so on until the first missing index, each wrapped in a
 * SmallShroom with its own frame controller held on frame 1. LiteUpSmallShrooms plays them all to
 * their last frame, and refresh snaps them there when VOLCAN_ENTRY_1 was completed earlier rather
 * than just now. flashSmallShrooms shows flash effects over four of them at staggered delays.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System.Collections.Generic;
using UnityEngine;

public class LogicMapVolcan_Part1_SmallShrooms : ActorComponent
{
    private LogicMapVolcan_Part1 logicMapVolcan_Part1;
    private LogicGotoFrame logicFrame_BigShroom;
    private MetaMapLink linkToActivate;

    private List<SmallShroom> allShrooms;

    public LogicMapVolcan_Part1_SmallShrooms(LogicMapVolcan_Part1 i_LogicMapVolcan_Part1, MovieClip i_Parent)
    {
        logicMapVolcan_Part1 = i_LogicMapVolcan_Part1;

        allShrooms = new List<SmallShroom>();

        // Stops at the first gap: with _0, _1 and _2 present and _3 missing, three shrooms are
        // kept even if _4 exists.
        int index = 0;
        MovieClip mc = i_Parent.getChildByName("champ_LightUp_"+index) as MovieClip;
        while (mc != null)
        {
            allShrooms.Add( new SmallShroom(mc, logicMapVolcan_Part1.actor));
            index++;
            mc = i_Parent.getChildByName("champ_LightUp_" + index) as MovieClip;
        }
    }
    public override void refresh()
    {
        base.refresh();
        MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.VOLCAN_ENTRY_1);
        if (metaLevelFromOnModel.isCompletedButNotNew())
        {
            Complete();
        }
    }
    /// <summary>
    /// Needs at least five shrooms since it reads index 4; flashes them in order 1, 4, 2, 3 with
    /// delays 1, 7, 14 and 21.
    /// </summary>
    public void flashSmallShrooms()
    {
        CallbackWaitEffect.addWaitCallFctToActor(logicMapVolcan_Part1.actor, allShrooms[1].flash, 1);
        CallbackWaitEffect.addWaitCallFctToActor(logicMapVolcan_Part1.actor, allShrooms[4].flash, 7);
        CallbackWaitEffect.addWaitCallFctToActor(logicMapVolcan_Part1.actor, allShrooms[2].flash, 14);
        CallbackWaitEffect.addWaitCallFctToActor(logicMapVolcan_Part1.actor, allShrooms[3].flash, 21);
    }
    public void LiteUpSmallShrooms()
    {
        for (int i = 0; i < allShrooms.Count; i++)
        {
            allShrooms[i].LitUp();
        }
    }
    private void Complete()
    {
        for (int i = 0; i < allShrooms.Count; i++)
        {
            allShrooms[i].Complete();
        }
    }
    class SmallShroom
    {
        LogicGotoFrame shroomGoto;
        MovieClip visual;

        public SmallShroom(MovieClip mc, Actor actorToAdd)
        {
            visual = mc;
            shroomGoto = new LogicGotoFrame(1, mc);
            // Shows frame 1 straight away instead of waiting for the component to update.
            shroomGoto.quickGoto();
            actorToAdd.addComponent(shroomGoto);
        }
        /// <summary>
        /// Plays the clip forward to its last frame; on arrival Complete snaps it there.
        /// </summary>
        public void LitUp()
        {
            shroomGoto.frame = shroomGoto.visualMc.totalFrames;
            shroomGoto.callbackOnReach = new Callback(Complete);
        }
        public void flash()
        {
            // Spawns a mushroom flash and a ripple at the shroom's transform, both at alpha 0.25,
            // in the fore2 effect layer.
            GameEffectPlayOnce flash = GameEffectPlayOnce.createStaticFx( CameraFlashContainers.instance.fore2FxVisual, ModelFlashAnimationEnum.FX_SMALL_SHROOM, 0, 0);
            flash.renderComponent.animView.anim.transform.copy(visual.transform);
            flash.renderComponent.animView.anim.alpha = 0.25f;
            flash = GameEffectPlayOnce.createStaticFx(CameraFlashContainers.instance.fore2FxVisual, ModelFlashAnimationEnum.FX_RIPPLE_ANIM, 0, 0);
            flash.renderComponent.animView.anim.transform.copy(visual.transform);
            flash.renderComponent.animView.anim.alpha = 0.25f;
        }

        public void Complete()
        {
            shroomGoto.frame = shroomGoto.visualMc.totalFrames;
            shroomGoto.quickGoto();
        }
    }
}
