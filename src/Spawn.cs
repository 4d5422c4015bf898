
/// <summary>
/// Base class for every spawned hazard. Init sets up a timeline component, whose strike and outro
/// callbacks go to the virtual onWarningTimeComplete and onOutroTimeComplete, and a listener that
/// sends named messages to receiveMessage. initWithMetaspawn stores the spawn data, sets the
/// timeline offset, applies the uniqueness rule by destroying other spawns, and then calls
/// applyParams. Subclasses override setRandomPos, which applyParams always calls before any
/// explicit position is set. Static helpers scan the enemy manager's actor list to remove matching
/// spawns.
/// </summary>
public class Spawn : VisualColActor
{
    public MetaSpawn metaSpawn;
    public TimelineSpawnComponent timeline;
    public LogicListenToSpawnMsg logicListen;


    private Callback m_warningTimeCompleteCallback;
    private Callback m_outroTimeCompleteCallback;
    private Callback m_onReceiveMsg;


    public Spawn()
    {
    }

    public override void Init()
    {
        base.Init();

        // The callbacks are created only once, so repeated calls to Init hand the same delegate
        // objects to the new components.
        if (m_warningTimeCompleteCallback == null)
        {
            m_warningTimeCompleteCallback = new Callback(onWarningTimeComplete);
        }
        if (m_outroTimeCompleteCallback == null)
        {
            m_outroTimeCompleteCallback = new Callback(onOutroTimeComplete);
        }
        if (m_onReceiveMsg == null)
        {
            m_onReceiveMsg = new Callback(onReceiveMsg);
        }

        // Must be set before the listener name below is read from the timeline.
        this.metaSpawn = MetaSpawn.NULL_META;
        timeline = TimelineSpawnComponent.addToActor(this);
        timeline.callbackOnStrike = m_warningTimeCompleteCallback;
        timeline.callbackOnOutro = m_outroTimeCompleteCallback;


        logicListen = LogicListenToSpawnMsg.addToActor(this);
        logicListen.name = metaSpawn.getTimeline().name;
        logicListen.onReceiveMsg.addCallback(m_onReceiveMsg);
    }

    public override void destroy()
    {
        // A second call does nothing.
        if (destroyed)
            return;
        base.destroy();

    }

    private void onReceiveMsg()
    {
        receiveMessage(logicListen.lastMsg);
    }

    public virtual void receiveMessage(string str)
    {
    }

    public virtual void onWarningTimeComplete()
    {

    }

    public virtual void onOutroTimeComplete()
    {
    }


    public void skipWarningTime()
    {
        if (metaSpawn != null)
        {
            // Moves the timeline back by the warning length and sets the warning to zero, so the
            // hazard goes straight to its strike.
            metaSpawn.getTimeline().addTime(metaSpawn.getTimeline().warningAsNumber() * -1f);
            metaSpawn.getTimeline().setWarning(0f);
        }
        refresh();
    }

    public virtual void initWithMetaspawn(MetaSpawn m)
    {
        metaSpawn = m;
        // Offset is the timeline time that includes the warning.
        timeline.offset = m.getTimeline().timeWithWarning();

        // check in for unique
        if (m.getTimeline().modelUnique.isDestroyByName())
        {
            destroyOfSameName(this, m.getTimeline().name);
        }
        else if (m.getTimeline().modelUnique.isDestroyByClass())
        {
            destroyOfSameClass(this);
        }

        applyParams(m.metaParams);
    }

    public virtual void setRandomPos()
    {
        UnityEngine.Debug.LogError("Spawn.setRandomPos is not defined");
    }

    public virtual void applyParams(MetaSpawnParamGroup m)
    {
        // The random position comes first; a non-null position parameter then overrides it.
        setRandomPos();
        MetaSpawnParamPosition pos = m.getPosition();
        if (pos != null && !pos.isNull())
        {
            pos.setPosToSpawn(this);
        }

        // regenerate params
        metaSpawn.metaParams.decode(m.modelSpawn, m.encode());
        // Renames the listener from the new spawn data, so messages sent to that name reach this
        // spawn.
        logicListen.name = metaSpawn.getTimeline().name;
        refresh();
    }

    public void syncWithMusic(ModelSpawn m, Spawn fromActor)
    {
        // Builds new spawn data at the current jukebox position plus the model's default warning.
        MetaSpawn metaSpawn = MetaSpawn.createInTime(m, timeline.getJukeboxPosition() + m.getWarningDefault());
        initWithMetaspawn(metaSpawn);

        // Follows the source actor's mode: if that actor is not driven by the jukebox, this spawn
        // is not either.
        if (fromActor.timeline.basedOnJukebox == false)
        {
            previewMode();
        }
    }

    public void previewMode()
    {
        timeline.basedOnJukebox = false;
    }

    public virtual void drawDangerZone(DangerZone dangerZone)
    {
    }

    public static void destroyOfSameName(Spawn exceptMe, string name)
    {
        // An empty name matches nothing, so no spawn is destroyed.
        if (name == string.Empty)
            return;

        VectorFlash<Actor> actorList = GameScene.instance.enemyManager.actorList;
        for (int i = 0; i < actorList.length; i++)
        {
            Spawn spawn = actorList[i] as Spawn;
            if (spawn == null)
                continue;
            if (spawn == exceptMe)
                continue;
            if (spawn.metaSpawn == null)
                continue;
            MetaSpawnTimeline timeline = spawn.metaSpawn.getTimeline();
            if (timeline == null)
                continue;
            if (timeline.name != name)
                continue;
            spawn.destroy();
        }
    }

    public static void destroyOfSameClass(Spawn spawn)
    {
        VectorFlash<Actor> actorList = GameScene.instance.enemyManager.actorList;
        for (int i = 0; i < actorList.length; i++)
        {
            Spawn otherSpawn = actorList[i] as Spawn;
            if (otherSpawn == null)
                continue;
            if (otherSpawn == spawn)
                continue;

            // Spawns are compared by qualified class name, so a subclass does not match its base
            // class.
            string myClassName = FlashUtils.myGetQualifiedClassName(spawn);
            string otherClassName = FlashUtils.myGetQualifiedClassName(otherSpawn);
            if (otherClassName != myClassName)
                continue;
            otherSpawn.destroy();
        }
    }




}
