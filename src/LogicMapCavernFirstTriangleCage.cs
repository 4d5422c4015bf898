/*
 * Scripts a cage on the cavern map that the hero breaks by entering the first node of a given
 * link; a freed friend then opens that link. The constructor sets up an idle cage renderer and a
 * hidden get-friend renderer and registers HitCage for node entry. Two entries shake the cage, and
 * the third starts a chain of end callbacks (fall, break, get-friend) while navigation, hero
 * visibility and camera logics are switched off and back on. GetFriendCompleted is the common end
 * state, reached from that chain or from refresh when CAVERN_5 is completed or last entered.
 * getJumpOn and startLastPartAnim play later scenes on the get-friend renderer.
 */
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using flash.display;
using UnityEngine;
public class LogicMapCavernFirstTriangleCage : GameEffect
{
	private LogicMapCavern logicMapCavern;
	private MetaMapLink linkToActivate;
	private MovieClip parent;
	private MovieClip GetFriendParent;
	/// <summary>
	/// Counts node entries: 0 and 1 mean intact, 2 means the next entry drops the cage, and 3 means
	/// the friend is freed so further entries do nothing.
	/// </summary>
	private int cageHit;
	private RenderComponent GetFriendRenderer;
	private LogicCamFollowMovieClip logicCam;

	public LogicMapCavernFirstTriangleCage(MovieClip i_parent, MovieClip i_GetFriendParent, LogicMapCavern i_LogicMapCavern, MetaMapLink i_Link)
	{
		this.parent = i_parent;
		this.logicMapCavern = i_LogicMapCavern;
		// The cage renderer plays idle, shake, fall and break; the second renderer, hidden and
		// stopped, holds the get-friend clip and everything after it.
		this.renderComponent = RenderComponent.addToActor(this, this.parent, ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_IDLE);
		base.px = 0f;
		base.py = 0f;
		this.renderComponent.animView.x = base.px;
		this.renderComponent.animView.y = base.py;
		this.renderComponent.animView.visual.visible = true;

		this.GetFriendRenderer = RenderComponent.addToActor(this, i_GetFriendParent, ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_GETFRIEND);
		this.GetFriendRenderer.animView.x = base.px;
		this.GetFriendRenderer.animView.y = base.py;
		this.GetFriendRenderer.animView.stop();
		this.GetFriendRenderer.animView.visual.visible = false;


		this.linkToActivate = i_Link;
		// The link stays closed until GetFriendCompleted opens it.
		this.linkToActivate.isEnabled = false;


		LogicEnterNodeGeneric i_enterNode = new LogicEnterNodeGeneric(i_Link.getNode1(), null, null, null, this.HitCage, null, null, null);
		i_LogicMapCavern.logicEnterNodes.addLogicEnternode(i_enterNode);

		this.cageHit = 0;

		// This camera is enabled only during cutscenes. It is retargeted after each setAnim
		// because camFollowMc is looked up in whichever animation is current.
		this.logicCam = this.logicMapCavern.actor.addComponent(new LogicCamFollowMovieClip(this.camFollowMc)) as LogicCamFollowMovieClip;
		this.logicCam.enabled = false;

		// Running refresh here puts a save that already finished the CAVERN_5 song straight into
		// the freed state.
		this.refresh();
	}

	public override void destroy ()
	{
		base.destroy();
		if (this.GetFriendRenderer != null) {
			this.GetFriendRenderer.destroyAndRemoveFromActor();
		}
	}

	public override void refresh ()
	{
		base.refresh();
		MetaMapNode nodeOfSong = this.logicMapCavern.metaMapGraph.getNodeOfSong(ModelStoryCheckpointEnum.CAVERN_5);
		if (nodeOfSong.metaSongProgress.isCompleted() || nodeOfSong.metaSongProgress.isLastEntered()) {
			this.GetFriendCompleted();
		}
	}

	public override void update ()
	{
		base.update();
		// Each frame, while the get-friend clip exposes nodeMc, the idle friend is hidden and the
		// friend platform is moved onto nodeMc, with its y offset by -20 after setVisualNode.
		if (this.nodeMc != null) {
			this.idleFriendMc.visible = false;
			this.logicMapCavern.friendNodePlatform.setVisualNode(this.nodeMc);
			this.logicMapCavern.friendNodePlatform.SetDepthPos(3);
			this.logicMapCavern.friendNodePlatform.y = this.logicMapCavern.friendNodePlatform.y - 20f;
		}
	}

	private void HitCage()
	{
		// The first two entries shake the cage, lock navigation and hide the hero until AfterShake
		// restores them.
		if (this.cageHit < 2) {
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_SHAKE);
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterShake));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.cageHit++;
		} else if (this.cageHit == 2) {
			// The third entry drops the cage and hands the camera from the static logic to
			// logicCam; breathing stays stopped until AfterGetFriend.
			this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_FALL);
			this.renderComponent.animView.addEndCallback(new Callback(this.AfterFall));
			this.logicMapCavern.logicNavigateInMap.enabled = false;
			this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
			this.logicMapCavern.logicCamStatic.enabled = false;
			this.cageHit++;
			this.logicCam.visual = this.camFollowMc;
			this.logicCam.enabled = true;
			this.logicMapCavern.logicCamBreath.stopBreath();
		}
	}

	private void AfterShake()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_IDLE);
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}

	private void AfterFall()
	{
		this.renderComponent.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_BREAK);
		this.renderComponent.animView.addEndCallback(new Callback(this.AfterBreak));
		// shakeCam fires at frame 105 of the break animation.
		this.renderComponent.animView.addCallbackOnFrame(new Callback(this.shakeCam), 105);
		this.logicCam.visual = this.camFollowMc;
		this.logicCam.enabled = true;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
	}

	private void shakeCam()
	{
		EffectShake.addToActor(CameraFlash.mainCamera.actorForTransform, 40f, 40f);
	}

	private void AfterBreak()
	{
		// Swaps renderers, so from here on all cutscene playback happens in the get-friend clip.
		this.renderComponent.animView.visual.visible = false;
		this.GetFriendRenderer.animView.visual.visible = true;

		this.GetFriendRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_GETFRIEND);
		// At frame 592 the static camera and hero following resume while the clip is still
		// playing.
		this.GetFriendRenderer.animView.addCallbackOnFrame(new Callback(this.EnableStatic), 592);
		this.GetFriendRenderer.animView.addEndCallback(new Callback(this.AfterGetFriend));
		this.GetFriendRenderer.animView.gotoAndPlay(1);
		this.logicCam.visual = (this.GetFriendRenderer.animView.anim.getChildByName("camFollowMc") as MovieClip);
		this.logicCam.enabled = true;
		// Updating now lets the camera take the new target before the next frame.
		this.logicCam.update();

		this.setNodeVisible(false);
	}
	private void setNodeVisible (bool b) {
		// nodeMc is null whenever idleFriendMc is absent from the current clip.
		if (nodeMc == null) return;
		nodeMc.visible = b;
	}

	private void EnableStatic()
	{
		this.logicMapCavern.logicCamStatic.enabled = true;
		this.logicMapCavern.actorMapLogic.cameraLogic.followHero();
	}

	private void AfterGetFriend()
	{
		this.logicMapCavern.logicCamStatic.enabled = true;
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicCam.enabled = false;
		this.logicMapCavern.logicCamBreath.startBreath();
		this.GetFriendCompleted();
	}

	private void GetFriendCompleted()
	{
		this.linkToActivate.isEnabled = true;
		this.cageHit = 3;
		this.renderComponent.animView.visual.visible = false;
		this.GetFriendRenderer.animView.visual.visible = true;
		this.GetFriendRenderer.animView.gotoAndStopLastFrame();

		logicMapCavern.logicMapCavernFriendHelpYou.GetFriendCompleted();
	}

	internal void getJumpOn ()
	{
		this.GetFriendRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_GETBUMPON);
		this.GetFriendRenderer.animView.addEndCallback(new Callback(AfterGetBunpOn));
		this.logicMapCavern.logicNavigateInMap.enabled = false;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(false);
		this.logicCam.visual = ((this.GetFriendRenderer.animView.anim.getChildByName("camFollowMc") as MovieClip));
		this.logicCam.enabled = true;
		
		// The hero is placed on the first node of nodeCavernFirstTriangleCage while hidden and is
		// shown again in AfterGetBunpOn.
		this.logicMapCavern.logicNavigateInMap.quickPlaceHeroOnNode(this.logicMapCavern.nodeCavernFirstTriangleCage.getFirst());
	}

	private void AfterGetBunpOn ()
	{
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.GetFriendRenderer.animView.gotoAndStopLastFrame();
		this.logicCam.enabled = false;
		this.logicMapCavern.camSpotCage.visible = true;
	}

	/// <summary>
	/// Called from the triangle save sequence once it fades back to the map. AfterGetLastPart then
	/// puts the hero on node 1 of nodeCavernTop and re-enables navigation, breathing and both map
	/// camera logics.
	/// </summary>
	public void startLastPartAnim ()
	{
		this.GetFriendRenderer.animView.setAnim(ModelFlashAnimationEnum.FX_FIRSTTRIANGLE_CAGE_PUT_HERO_TO_LAST_PART);
		this.GetFriendRenderer.animView.addEndCallback(new Callback(this.AfterGetLastPart));
		this.logicCam.visual = ((this.GetFriendRenderer.animView.anim.getChildByName("camFollowMc") as MovieClip));
		this.logicCam.enabled = true;
	}

	private void AfterGetLastPart()
	{
		this.logicMapCavern.actorMapLogic.heroCursor.heroRenderer.Show(true);
		this.logicMapCavern.logicNavigateInMap.quickPlaceHeroOnNode(this.logicMapCavern.nodeCavernTop.getAt(1));
		this.logicMapCavern.logicNavigateInMap.enabled = true;
		this.logicMapCavern.logicCamBreath.startBreath();
		this.logicMapCavern.actorMapLogic.cameraLogic.enabled = true;
		this.logicMapCavern.actorMapLogic.cameraLogic.follow.enabled = true;
		this.GetFriendRenderer.animView.gotoAndStopLastFrame();
		this.logicMapCavern.logicCamStatic.enabled = true;
		this.logicMapCavern.logicCamStatic.quickChangeToNearSpot();
		this.logicCam.enabled = false;
	}

	public MovieClip camFollowMc
	{
		get {
			return (MovieClip)this.renderComponent.animView.anim.getChildByName("camFollowMc");
		}
	}

	public MovieClip idleFriendMc
	{
		get {
			return (MovieClip)this.GetFriendRenderer.animView.anim.getChildByName("idleFriendMc");
		}
	}
	public MovieClip nodeMc
	{
		get {
			if (this.idleFriendMc == null) return null;
			return (MovieClip)this.idleFriendMc.getChildByName("nodeMc");
		}
	}
}
