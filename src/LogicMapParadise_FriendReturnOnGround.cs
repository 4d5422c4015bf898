/// <summary>
/// Plays the friend climbing out of the water in two stages and then restores the follower.
/// ActivateReturnOnGround puts the hero on map node 8, slows the easing of both cameras to 0.015
/// and plays the clip to frame 68. There, ShowPlayer shows the hero, re-enables navigation,
/// schedules an exit-water sound at frame 106 and plays on to the last frame. Reaching the last
/// frame calls ReturnOnGroundFinished, which spawns the follower at the clip position plus its
/// friendRespawnPosition child, using argument 1, and sets camera easing back to 0.1.
/// </summary>
public class LogicMapParadise_FriendReturnOnGround : ActorComponent
{
	private LogicMapParadise logicMapParadise;

	private LogicGotoFrame logicFrame;

	public LogicMapParadise_FriendReturnOnGround(LogicMapParadise i_LogicMapParadise, MovieClip i_Anim)
	{
		this.logicMapParadise = i_LogicMapParadise;
		this.logicFrame = new LogicGotoFrame(1, i_Anim);
		this.logicMapParadise.actor.addComponent(this.logicFrame);
		// The clip is hidden at its first and last frames, so it shows only while playing between
		// them; ActivateReturnOnGround clears the first-frame flag.
		this.logicFrame.invisibleOnFirstFrame = true;
		this.logicFrame.invisibleOnLastFrame = true;
	}

	public override void destroy()
	{
		base.destroy();
	}

	public void ActivateReturnOnGround()
	{
		this.logicMapParadise.logicNavigateInMap.setPosOfHeroOnNode(this.logicMapParadise.nodeParadise.getAt(8));
		this.logicFrame.invisibleOnFirstFrame = false;
		this.logicFrame.frame = 68;
		this.logicFrame.callbackOnReach = new Callback(this.ShowPlayer);
		this.logicMapParadise.logicCamStatic.easeBetweenChange = new Point(0.015f, 0.015f);
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.easeX = 0.015f;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.easeY = 0.015f;
	}

	private void ShowPlayer()
	{
		this.logicMapParadise.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.logicMapParadise.logicNavigateInMap.enabled = true;
		LogicCallbackOnFrame.addCallbackOnFrame(this.logicMapParadise.actor, new Callback<ModelSound>(this.playSound, ModelSoundEnum.SFX_HEX_PARADISE_PRINOMEX_FRIEND_GET_OUT_WATER), 106, this.logicFrame.visualMc);
		this.logicFrame.frame = this.logicFrame.visualMc.totalFrames;
		this.logicFrame.callbackOnReach = new Callback(this.ReturnOnGroundFinished);
		this.logicMapParadise.logicNavigateInMap.enabled = true;
	}

	private void playSound(ModelSound s)
	{
		JukeBox.playSound(s);
	}

	private void ReturnOnGroundFinished()
	{
		this.logicMapParadise.ActivateFollowFriend(this.logicFrame.visualMc.x + this.friendRespawnPosition.x, this.logicFrame.visualMc.y + this.friendRespawnPosition.y, 1);
		this.logicMapParadise.logicCamStatic.easeBetweenChange = new Point(0.1f, 0.1f);
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.easeX = 0.1f;
		this.logicMapParadise.actorMapLogic.cameraLogic.follow.easeY = 0.1f;
	}

	private MovieClip friendRespawnPosition
	{
		get
		{
			// The explicit cast throws if the child exists but is not a MovieClip, and a missing
			// child gives null.
			return (MovieClip)this.logicFrame.visualMc.getChildByName("friendRespawnPosition");
		}
	}
}
