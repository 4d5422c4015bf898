/*
 * Level logic for local couch play over a playlist. The constructor takes its first song from the
 * playlist, and the start and end hooks install couch-specific components.
 */
using Assets.src.com.galdetra.effect;

public class ActorLocalCouchLevelLogic : ActorNormalLevelLogic{
    public MetaPlayList metaPlayList;
    public LogicLocalCouchStartLevel logicLocalCouchStart;
    public LogicLocalCouchEndLevel logicLocalCouchEnd;
    
    public ActorLocalCouchLevelLogic(MetaPlayList pMetaPlayList) : base(test(pMetaPlayList)) {
        metaPlayList = pMetaPlayList;
    }

	/// <summary>
	/// This is static because it runs as the base-constructor argument, before the instance exists.
	/// The playlist must be prepared for in-game use before its current song is read.
	/// </summary>
	static public ModelStoryCheckpoint test(MetaPlayList pMetaPlayList)
	{
		pMetaPlayList.initPlaylistForIngame ();
        ModelStoryCheckpoint modelStoryCheckPoint = pMetaPlayList.getSongOfIndex();
        return modelStoryCheckPoint;
	}

	override protected void addLogicStartLevel() {
		logicLocalCouchStart = (LogicLocalCouchStartLevel)(addComponent (new LogicLocalCouchStartLevel (this)));
		logicStartLevel = logicLocalCouchStart;
	}

	override protected void addLogicEndLevel() {
		logicLocalCouchEnd = (LogicLocalCouchEndLevel)(addComponent (new LogicLocalCouchEndLevel (this)));
		logicEndLevel = logicLocalCouchEnd;
	}
}
