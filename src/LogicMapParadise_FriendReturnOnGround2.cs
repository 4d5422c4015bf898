/// <summary>
/// Plays a second return from the water onto a given node. The constructor disables the given map
/// link. ActivateReturnOnGround puts the hero on the return node and plays the clip, and on arrival
/// the follower respawns at the clip's friendFollowRespawnPos2 child with argument 2.
/// </summary>
public class LogicMapParadise_FriendReturnOnGround2 : ActorComponent
{
	private LogicMapParadise logicMapParadise;

	private LogicGotoFrame logicFrame;

	private MetaMapNode nodeReturn;

	private MetaMapLink linkToActivate;

	public LogicMapParadise_FriendReturnOnGround2(LogicMapParadise i_LogicMapParadise, MovieClip i_Anim, MetaMapNode i_nodeReturn, MetaMapLink i_linkToActivate)
	{
		this.logicMapParadise = i_LogicMapParadise;
		this.logicFrame = new LogicGotoFrame(1, i_Anim);
		this.logicMapParadise.actor.addComponent(this.logicFrame);
		this.logicFrame.invisibleOnFirstFrame = true;
		this.logicFrame.invisibleOnLastFrame = true;
		this.nodeReturn = i_nodeReturn;
		this.linkToActivate = i_linkToActivate;
		// Nothing in this class sets the link back to enabled.
		this.linkToActivate.isEnabled = false;
	}

	public void ActivateReturnOnGround()
	{
		this.logicMapParadise.logicNavigateInMap.setPosOfHeroOnNode(this.nodeReturn);
		this.logicFrame.invisibleOnFirstFrame = false;
		// Plays as far as frame 65; on reaching it the friend comes back as the follower.
		this.logicFrame.frame = 65;
		this.logicFrame.callbackOnReach = new Callback(this.ReturnOnGroundFinished);
	}

	private void ReturnOnGroundFinished()
	{
		// The respawn point is the clip's position plus its child's local offset.
		this.logicMapParadise.ActivateFollowFriend(this.logicFrame.visualMc.x + this.friendRespawnPosition.x, this.logicFrame.visualMc.y + this.friendRespawnPosition.y, 2);
	}

	private MovieClip friendRespawnPosition
	{
		get
		{
			return (MovieClip)this.logicFrame.visualMc.getChildByName("friendFollowRespawnPos2");
		}
	}
}
