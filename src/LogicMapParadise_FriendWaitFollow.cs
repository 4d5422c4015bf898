
/// <summary>
/// Parks a friend animation on frame 1 until the hero enters node 1, then plays it to its last
/// frame with map navigation locked. On arrival it hands the friend's position to the map's follow
/// logic and unlocks navigation. refresh hides the clip on frame 1, and Init makes it visible
/// again.
/// </summary>
public class LogicMapParadise_FriendWaitFollow : ActorComponent
{
    //Logic 
    private LogicGotoFrame logicFrame;

    //Other
    private LogicMapParadise logicMapParadise;
    private LogicEnterNodeGeneric startFollowingPlayer;


    /// <summary>
    /// The child's position is local to the animation clip, which is why FriendArrived adds the
    /// parent's x and y.
    /// </summary>
    MovieClip FriendWalkPosition { get { return (MovieClip)logicFrame.visualMc.getChildByName("FriendWalkPosition"); } }



    //=============================================
    // CONSTRUCTOR
    //=============================================
    public LogicMapParadise_FriendWaitFollow(MovieClip i_Anim, LogicMapParadise i_LogicMapParadise)
    {
        logicFrame = new LogicGotoFrame(1, i_Anim);
        logicMapParadise = i_LogicMapParadise;
        logicMapParadise.actor.addComponent(logicFrame);

        startFollowingPlayer = new LogicEnterNodeGeneric(logicMapParadise.nodeParadise.getAt(1), FriendStartMoving);
        logicMapParadise.logicEnterNodes.addLogicEnternode(startFollowingPlayer);
    }

    void FriendStartMoving()
    {
        // The trigger removes itself, so the walk starts once.
        logicMapParadise.logicEnterNodes.removeLogicEnternode(startFollowingPlayer);

        // Targeting totalFrames plays the clip to its end; it then hides itself and FriendArrived
        // runs when that frame is reached.
        logicFrame.frame = logicFrame.visualMc.totalFrames;
        logicFrame.invisibleOnLastFrame = true;
        logicFrame.callbackOnReach = new Callback(FriendArrived);
        // Navigation stays locked until FriendArrived turns it back on.
        logicMapParadise.logicNavigateInMap.enabled = false;

    }

    void FriendArrived()
    {
        // With the clip at (1000, 200) and FriendWalkPosition at (50, -30), following starts from
        // (1050, 170).
        logicMapParadise.ActivateFollowFriend((logicFrame.visualMc.x + FriendWalkPosition.x), (logicFrame.visualMc.y + FriendWalkPosition.y), 0);
        logicMapParadise.logicNavigateInMap.enabled = true;
    }

    public override void refresh()
    {
        base.refresh();
        logicFrame.frame = 1;
        logicFrame.quickGoto();
        logicFrame.visualMc.visible = false;
        logicFrame.invisibleOnFirstFrame = true;
    }



    //=============================================
    // FUNCTIO
    //=============================================

    public void Init()
    {
        logicFrame.visualMc.visible = true;
        logicFrame.invisibleOnFirstFrame = false;
    }
}
