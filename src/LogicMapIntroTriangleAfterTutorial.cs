/*
 * Plays the triangle animation that opens the path after the tutorial song. A first-time
 * completion starts the clip with sounds on set frames and turns map navigation off and on at set
 * frames. On later visits, refresh snaps the clip to its final frame instead. Leaving the first
 * intro node toward the second skips the clip to its end.
 */
using Assets.Plugins.jalvelix.jalvelixEngine;
using Assets.src.com.galdetra.effect;

public class LogicMapIntroTriangleAfterTutorial : LogicCompleteNode
{
	private LogicGotoFrame logicFrame;

	private LogicMapTutorial logicMapIntro;

	private MovieClip anim;

	public LogicMapIntroTriangleAfterTutorial(LogicMapTutorial pLogicMapIntro)
	{
		logicMapIntro = pLogicMapIntro;
		anim = logicMapIntro.triangleTutoEnterLevelMc;
		logicFrame = new LogicGotoFrame(1, anim);
		// The clip goes to frame 1 at once, before the component is added to the map actor.
		logicFrame.quickGoto();
		logicFrame.invisibleOnFirstFrame = true;
		logicMapIntro.actor.addComponent(logicFrame);
	}

	private void addSoundAt(ModelSound sfxId, int frame)
	{
		// Sound callbacks are tied to frames of the triangle clip and live on the map actor.
		LogicCallbackOnFrame.addCallbackOnFrame(logicMapIntro.actor, new Callback<ModelSound>(playSound, sfxId), frame, anim);
	}

	private void playSound(ModelSound sfxId)
	{
		JukeBox.playSound(sfxId);
	}

	public override void refresh()
	{
		base.refresh();
		MetaMapNode nodeOfSong = logicMapIntro.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.TUTORIAL);
		if (nodeOfSong.metaSongProgress.isCompletedButNotNew())
		{
			logicFrame.frame = anim.totalFrames;
			nodeOfSong.visual.visible = true;
		}
		else
		{
			logicFrame.frame = 1;
			nodeOfSong.visual.visible = false;
		}
		logicFrame.quickGoto();
		// Every refresh hides the first two nodes of the tutorial trail and of the intro trail.
		showPath(b: false);
	}

	public void showPath(bool b)
	{
		logicMapIntro.nodeTuto.getAt(0).visual.visible = b;
		logicMapIntro.nodeTuto.getAt(1).visual.visible = b;
		logicMapIntro.nodeIntro.getAt(0).visual.visible = b;
		logicMapIntro.nodeIntro.getAt(1).visual.visible = b;
	}

	public override void checkNewlyComplete()
	{
		MetaSongProgress metaLevelFromOnModel = MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(ModelStoryCheckpointEnum.TUTORIAL);
		if (metaLevelFromOnModel.isNewlyCompleted())
		{
			logicMapIntro.logicNavigateInMap.enabled = false;
			startTriangleAnimToMidway();
		}
	}

	public void startTriangleAnimToMidway()
	{
		logicMapIntro.actorMapLogic.controlFromMap.speedNormal = 6f;
		// The goto logic is aimed at frame 420, while the clip itself is put on frame 2 further
		// down.
		logicFrame.frame = 420;
		addSoundAt(ModelSoundEnum.ID_SFX_MAP_TRIANGLE_APPEAR, 2);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_MOVE, 185);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_CREATE_NODE, 220);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_MOVE, 244);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_CREATE_NODE, 275);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_MOVE, 295);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_CREATE_NODE, 335);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TRIANGLE_EXIT_SCREEN, 350);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_NODE_OPEN, 535);
		addSoundAt(ModelSoundEnum.SFX_HEX_MAP_TUTO_TRIANGLE_ENTER_NODE, 593);
		logicMapIntro.logicNavigateInMap.enabled = false;
		// Navigation stays off until frame 214. There onMidAnim turns it back on and registers a
		// callback for the second-to-last frame.
		LogicCallbackOnFrame item = new LogicCallbackOnFrame(new Callback(onMidAnim), 214, mute: false, anim);
		logicMapIntro.actor.addComponent(item);
		anim.gotoAndStop(2);
		// A new enter-node logic on the first intro node reports when the hero leaves it. That
		// lets a walk toward the second intro node cut the clip short.
		LogicEnterNode logicEnterNode = new LogicEnterNode(logicMapIntro.nodeIntro.getAt(0));
		logicEnterNode.callbackOnExit.addCallback(new Callback(onGoingToTriangle));
		logicMapIntro.logicEnterNodes.addLogicEnternode(logicEnterNode);
	}

	private void onMidAnim()
	{
		logicMapIntro.logicNavigateInMap.enabled = true;
		LogicCallbackOnFrame item = new LogicCallbackOnFrame(new Callback(onEndAnim), anim.totalFrames - 1, mute: false, anim);
		logicMapIntro.actor.addComponent(item);
	}

	private void onEndAnim()
	{
		logicMapIntro.logicNavigateInMap.enabled = true;
	}

	private void onGoingToTriangle()
	{
		// Example: leaving the first intro node for the second while the target is still 420 moves
		// the target to the last frame. Navigation then stays locked until the end callback
		// restores it.
		if (isGoingToTriangle() && logicFrame.frame != anim.totalFrames)
		{
			logicFrame.frame = anim.totalFrames;
			logicMapIntro.logicNavigateInMap.enabled = false;
		}
	}

	private bool isGoingToTriangle()
	{
		if (logicMapIntro.logicNavigateInMap.gotoNode != logicMapIntro.nodeIntro.getAt(1))
		{
			return false;
		}
		return true;
	}
}
