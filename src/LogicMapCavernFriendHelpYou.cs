/*
 * Plays a scripted jump on the cavern map once the CAVERN_5 song node is completed. The
 * constructor registers TravelUp as the enter handler of nodeToJump and parks the node's spring
 * clip on frame 1. TravelUp runs only while canJump is set: it hides the hero, plays the grab
 * animation and queues frame callbacks that move hero and camera to nodeTargetJump, show the hero
 * again, hand the camera to a follow target and start a fade. From CameraToUp until
 * FadeInComplete, update keeps that target on the animation's CamSpot child; afterwards the static
 * camera and navigation take over again.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;
using UnityEngine;

public class LogicMapCavernFriendHelpYou : GameEffect
{
	private LogicMapCavern logicMapCavern;
	private MetaMapNode nodeToJump;
	private MetaMapNode nodeTargetJump;
	private MovieClip parent;
	private LogicGotoFrame springControl;
	private MovieClip spring;
	/// <summary>
	/// Set only by refresh, from the CAVERN_5 completion state; while it is false TravelUp returns
	/// at once, so entering the node does nothing.
	/// </summary>
	private bool canJump;
	/// <summary>
	/// Effect with the EMPTY animation in the fore FX layer, used only as something for the map
	/// camera to follow; it is created in the constructor and destroyed in destroy.
	/// </summary>
	private GameEffect camFollowActor;
	/// <summary>
	/// True from CameraToUp until FadeInComplete; update moves camFollowActor only while it is set.
	/// </summary>
	private bool followCamSpot;
	public LogicMapCavernFriendHelpYou(MovieClip i_parent, LogicMapCavern i_LogicMapCavern, MetaMapNode i_NodeToJump, MetaMapNode i_NodeTargetJump) : base()
	{
		this.parent = i_parent;
		this.logicMapCavern = i_LogicMapCavern;
		this.nodeToJump = i_NodeToJump;
		this.nodeTargetJump = i_NodeTargetJump;
		// The jump node's visual must have a child named spring; the as-cast gives null if that
		// child is not a MovieClip.
		this.spring = ((this.nodeToJump.visual.getChildByName("spring") as MovieClip));
		this.springControl = new LogicGotoFrame(1, this.spring);
		this.addComponent(this.springControl);
		this.renderComponent = RenderComponent.addToActor(this, this.parent, ModelFlashAnimationEnum.FX_FRIENDHELPYOU_IDLE);
		this.px = 0f;
		this.py = 0f;
		this.renderComponent.animView.x = this.px;
		this.renderComponent.animView.y = this.py;
		this.renderComponent.animView.stop();
		// Only the seventh handler slot is filled, so TravelUp is this node's only reaction.
		LogicEnterNodeGeneric logicEnterNodeGeneric = new LogicEnterNodeGeneric(this.nodeToJump, null, null, null, null, null, this.TravelUp, null);
		this.logicMapCavern.logicEnterNodes.addLogicEnternode(logicEnterNodeGeneric);
		this.camFollowActor = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.EMPTY, 0f, 0f);
		this.followCamSpot = false;
		// Applies the current CAVERN_5 state at once, setting canJump and the parent's visibility
		// before any node is entered.
		this.refresh();
	}
	public override void destroy()
	{
		base.destroy();
		if (this.camFollowActor != null)
		{
			this.camFollowActor.destroy();
		}
	}
	private void TravelUp()
	{
		if (!this.canJump)
		{
			return;
		}
		this.logicMapCavern.logicNavigateInMap.enabled = false;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FRIENDHELPYOU_GRAB);
		// The callbacks fire as the grab animation reaches each frame: 390 moves hero and camera,
		// 393 shows the hero, 395 hands the camera to the follow target, 620 starts the fade.
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.NewHeroPos), 390);
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.GrabEnd), 393);
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.CameraToUp), 395);
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.Transition), 620);
		// Sends the spring clip toward its last frame; when it gets there, SpringFinish snaps it
		// back to frame 1.
		this.springControl.frame = this.springControl.visualMc.totalFrames;
		this.springControl.callbackOnReach = new Callback(this.SpringFinish);
	}
	private void SpringFinish()
	{
		this.springControl.frame = 1;
		this.springControl.quickGoto();
	}
	private void NewHeroPos()
	{
		this.logicMapCavern.placeHeroAndCamOnNode(this.nodeTargetJump);
	}
	private void GrabEnd()
	{
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.logicMapCavern.logicNavigateInMap.enabled = false;
	}
	private void CameraToUp()
	{
		this.followCamSpot = true;
		this.logicMapCavern.actorMapLogic.cameraLogic.follow.actorToFollow = this.camFollowActor;
		this.logicMapCavern.logicCamStatic.enabled = false;
	}
	private void Transition()
	{
		// Fades in colour 0 with length 60; FadeInComplete runs when the fade ends.
		EffectFlashColorFadeIn.create(0u, 60, new Callback(this.FadeInComplete));
	}
	private void FadeInComplete()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FRIENDHELPYOU_IDLE_UP);
		this.followCamSpot = false;
		this.logicMapCavern.logicCamStatic.enabled = true;
		this.logicMapCavern.logicCamStatic.quickChangeToNearSpot();
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		EffectFlashColor.create(0u, 60);
	}
	public override void refresh()
	{
		base.refresh();
		MetaMapNode nodeOfSong = this.logicMapCavern.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.CAVERN_5);
		this.canJump = nodeOfSong.metaSongProgress.isCompleted();
		this.parent.visible = this.canJump;
		// Only when CAVERN_5 is completed does the idle animation restart from frame 1.
		if (nodeOfSong.metaSongProgress.isCompleted())
		{
			this.GetFriendCompleted();
		}
	}
	public override void update()
	{
		base.update();
		if (!this.followCamSpot)
		{
			return;
		}
		// Looked up again on every update; if the current animation has no CamSpot child, the
		// target keeps its last position.
		MovieClip camSpotMc = this.camSpot;
		if (camSpotMc != null)
		{
			// CamSpot's position is local to the animation, so the parent's x and y are added: a
			// parent at (100, -50) and CamSpot at (20, 30) put the target at (120, -20).
			this.camFollowActor.px = this.parent.x + camSpotMc.x;
			this.camFollowActor.py = this.parent.y + camSpotMc.y;
		}
	}
	public void GetFriendCompleted()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FRIENDHELPYOU_IDLE);
		this.renderComponent.animView.gotoAndPlay(1);
	}
	private MovieClip camSpot
	{
		get
		{
			return this.renderComponent.animView.anim.getChildByName("CamSpot") as MovieClip;
		}
	}
}
