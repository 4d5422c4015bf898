/*
 * A lava platform that slides between three heights, shown as frames 1, 20 and 40 of its
 * LogicGotoFrame animation, and that every frame drags its graph node, particle effect, fail node
 * and, while the hero rides it, the hero along with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LavaChainMovingNode : LavaChainNode
{
	private LogicGotoFrame platform;

	private MovieClip platformMC;

	private MovieClip nodeMC;

	public MovieClip visual;

	private LogicVolcanoPlatformParticle logicParticle;

	public bool failNodeFollow = true;

	public LavaChainMovingNode(LavaChain i_LavaChain, LogicMap i_LogicMap, MovieClip i_NodeVisual, MovieClip anim, string platformName, int i_JumpSide, Callback i_EndFailCallback = null) : base(i_LavaChain, i_LogicMap, i_NodeVisual, 0, i_JumpSide, i_EndFailCallback)
	{
		this.visual = anim;
		this.platform = new LogicGotoFrame(1, anim);
		i_LogicMap.actor.addComponent(this.platform);
		EffectRotateMC effectRotateMC = EffectRotateMC.addToActorAdvanced(i_LogicMap.actor, 0f, 10f, 0f, 3f, anim);
		effectRotateMC.SetRandomRot();
		this.platformMC = (this.platform.visualMc.getChildByName(platformName) as MovieClip);
		this.nodeMC = (this.platformMC.getChildByName("node") as MovieClip);
		// A Position of 1 to 3 maps to frame (Position - 1) * 20, clamped to at least 1: 1 gives
		// frame 1, 2 gives 20, 3 gives 40.
		base.Position = UnityEngine.Random.Range(1, 4);
		this.platform.frame = Mathf.Clamp((base.Position - 1) * 20, 1, 2147483647);
		this.platform.quickGoto();
		this.logicParticle = new LogicVolcanoPlatformParticle();
		i_LogicMap.actor.addComponent(this.logicParticle);
	}

	/// <summary>
	/// Removes the current height from 1 to 3 and draws one of the two left, so a platform never
	/// stays put, e.g. from 2 it goes to 1 or 3; onEnd fires later, when the animation reaches the
	/// new frame.
	/// </summary>
	public override void StartMoving(Callback onEnd)
	{
		base.StartMoving(onEnd);
		List<int> list = new List<int>
		{
			1,
			2,
			3
		};
		list.RemoveAt(base.Position - 1);
		base.Position = list[UnityEngine.Random.Range(0, list.Count)];
		this.platform.frame = Mathf.Clamp((base.Position - 1) * 20, 1, 2147483647);
		this.platform.callbackOnReach = onEnd;
	}

	public override void update()
	{
		base.update();
		this.logicParticle.x = this.platform.visualMc.x + this.platformMC.x;
		this.logicParticle.y = this.platform.visualMc.y + this.platformMC.y;
		this.node.x = this.platform.visualMc.x + this.platformMC.x + this.nodeMC.x;
		this.node.y = this.platform.visualMc.y + this.platformMC.y + this.nodeMC.y;
		if (this.failNodeFollow)
		{
			this.FailNode.y = this.node.y;
		}
		// Stopping the hero's physics and placing it on the node every frame keeps the hero riding
		// the platform while heroFollowNode is set.
		if (!base.HeroCantFollow && base.heroFollowNode)
		{
			base.logicMap.actorMapLogic.heroCursor.physicComponent.stopMovement();
			base.logicMap.logicNavigateInMap.quickPlaceHeroOnNode(this.node);
		}
	}
}
