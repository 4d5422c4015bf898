/*
 * Builds the final boss wobble from child clips and plays their intro as a timed cascade. A part
 * is created for each child named partLeft0, partLeft1 and so on, then for each partRight child,
 * then for headMc. listLeft and listRight keep each side in index order, while listAll holds every
 * part with the head last. Each part takes listAll.length as its index when it is constructed, so
 * the creation order decides each part's phase offset. animStart plays the parts in sequence, and
 * quickGotoEnd jumps all of them to their final state.
 */
using System;

public class LogicMapIndustry_Part5_FinalBossWobble : ActorComponent
{
    public LogicMapIndustry_Part5 logicMap;
    public MovieClip visual;
    public VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part> listLeft = new VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part>();
    public VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part> listRight = new VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part>();
    public VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part> listAll = new VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part>();

    LogicMapIndustry_Part5_FinalBossWobble_Part logicHead;
    public LogicMapIndustry_Part5_FinalBossWobble(LogicMapIndustry_Part5 logicMapIndustry_Part5)
    {
        this.logicMap = logicMapIndustry_Part5;
        this.visual = this.logicMap.finalBossMc;
        this.createAllParts();
    }

    public void createAllParts()
    {
        this.appendToList("partLeft", this.listLeft);
        this.appendToList("partRight", this.listRight);

        // The head is pushed only to listAll, so the side lists hold limb parts alone.
        MovieClip mcHead = this.visual.getChildByName("headMc") as MovieClip;
        this.logicHead = new LogicMapIndustry_Part5_FinalBossWobble_Part(this, mcHead);
        this.listAll.push(this.logicHead);
    }

    /// <summary>
    /// Children are read from index 0 until the first missing name. For example, partLeft0 to
    /// partLeft8 with no partLeft9 gives nine parts, and any child after a gap is ignored. Each
    /// part is constructed before it is pushed, so it sees the count of earlier parts as its index.
    /// </summary>
    private void appendToList(string prefix, VectorFlash<LogicMapIndustry_Part5_FinalBossWobble_Part> list)
    {
        int index = 0;
        string itemId = prefix + index;
        MovieClip mc = this.visual.getChildByName(itemId) as MovieClip;
        while (mc != null)
        {
            LogicMapIndustry_Part5_FinalBossWobble_Part item = new LogicMapIndustry_Part5_FinalBossWobble_Part(this, mc);
            list.push(item);
            this.listAll.push(item);
            index++;
            itemId = prefix + index;
            mc = this.visual.getChildByName(itemId) as MovieClip;
        }
    }

    /// <summary>
    /// The head starts at once. Parts 0 to 8 of each side start at rising delays from 87 to 313,
    /// with both sides sharing delays from part 5 on, so each side needs at least nine parts. The
    /// transform sound plays at 175, and callbackEnd runs at 400, after the last part.
    /// </summary>
    public void animStart(Callback callbackEnd)
    {
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.PlayBossTransformSound, 175);
        this.logicHead.animIntro();
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[0].animIntro, 87);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[0].animIntro, 129);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[1].animIntro, 162);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[1].animIntro, 179);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[2].animIntro, 197);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[2].animIntro, 211);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[3].animIntro, 222);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[3].animIntro, 232);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[4].animIntro, 267);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[4].animIntro, 277);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[5].animIntro, 288);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[5].animIntro, 288);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[6].animIntro, 295);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[6].animIntro, 295);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[7].animIntro, 301);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[7].animIntro, 301);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listLeft[8].animIntro, 313);
        CallbackWaitEffect.addWaitCallFctToActor(this.logicMap.actor, this.listRight[8].animIntro, 313);
        CallbackWaitEffect.addWaitCallbackToActor(this.logicMap.actor, callbackEnd, 400);
    }

    void PlayBossTransformSound()
    {
        JukeBox.playSound(ModelSoundEnum.SFX_HEX_TOWER_BOSS_TRANSFORM);
    }

    /// <summary>
    /// This covers every part in listAll, the head included, with no scale pop.
    /// </summary>
    public void quickGotoEnd()
    {
        for (int i = 0; i < this.listAll.length; i++)
        {
            this.listAll[i].quickGotoEnd();
        }    
    }
}
