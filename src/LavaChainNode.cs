/*
 * One stop of a lava chain as a node in the map graph, with a success link to the next stop and an
 * optional fail link to a fail node. CheckEnable chooses which link is live by comparing the two
 * stops' Position values. The enter and leave handlers registered in SetNextChain and SetFailNode
 * hold the owning LavaChain stopped while the hero is between stops, then mark which stop now
 * carries the hero.
 */
using System;
using UnityEngine;

public class LavaChainNode : ActorComponent
{
	private LavaChain lavaChain;

	public MetaMapNode node;

	public int Position;

	public LavaChainNode nextChain;

	private MetaMapLink SuccessLink;

	private MetaMapLink FailLink;

	public MetaMapNode FailNode;

	public LogicMap logicMap;

	public bool HeroCantFollow;

	public bool heroFollowNode;

	private int jumpSide;

	private Callback endFailCallback;

	/// <summary>
	/// Builds a hidden new map node from the clip and adds it to the graph; the other constructor
	/// reuses an existing node as is.
	/// </summary>
	public LavaChainNode(LavaChain i_LavaChain, LogicMap i_LogicMap, MovieClip i_NodeVisual, int i_Position, int i_JumpSide, Callback i_EndFailCallback = null)
	{
		this.lavaChain = i_LavaChain;
		this.lavaChain.actor.addComponent(this);
		this.logicMap = i_LogicMap;
		this.node = new MetaMapNode(i_NodeVisual.name, ModelMapEnum.MAP_VOLCAN_PART1, this.logicMap.actorMapLogic);
		this.logicMap.metaMapGraph.graph.addNode(this.node);
		this.node.setVisualNode(i_NodeVisual);
		this.node.visual.visible = false;
		this.Position = i_Position;
		this.heroFollowNode = false;
		this.jumpSide = i_JumpSide;
		this.endFailCallback = i_EndFailCallback;
	}

	public LavaChainNode(LavaChain i_LavaChain, LogicMap i_LogicMap, MetaMapNode i_Node, int i_Position, int i_JumpSide, Callback i_EndFailCallback = null)
	{
		this.lavaChain = i_LavaChain;
		this.lavaChain.actor.addComponent(this);
		this.logicMap = i_LogicMap;
		this.node = i_Node;
		this.Position = i_Position;
		this.heroFollowNode = false;
		this.jumpSide = i_JumpSide;
		this.endFailCallback = i_EndFailCallback;
	}

	/// <summary>
	/// The next stop must already exist; this registers LeaveNode on this node, NextChainReached on
	/// the next node, and a jump between the two.
	/// </summary>
	public void SetNextChain(LavaChainNode i_NextChain)
	{
		this.nextChain = i_NextChain;
		this.SuccessLink = new MetaMapLink(this.node, this.nextChain.node, true, true, false);
		this.logicMap.metaMapGraph.graph.addLink(this.SuccessLink);
		this.logicMap.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(this.node, null, null, new System.Action(this.LeaveNode)));
		this.logicMap.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(this.nextChain.node, new System.Action(this.NextChainReached), null, null));
		this.logicMap.addJumps(this.node, this.nextChain.node);
	}

	public void SetFailNode(MovieClip i_FailNodeVisual)
	{
		this.FailNode = new MetaMapNode(i_FailNodeVisual.name, ModelMapEnum.MAP_VOLCAN_PART1, this.logicMap.actorMapLogic);
		this.logicMap.metaMapGraph.graph.addNode(this.FailNode);
		this.FailNode.setVisualNode(i_FailNodeVisual);
		this.FailNode.visual.visible = false;
		this.FailLink = new MetaMapLink(this.node, this.FailNode, true, true, false);
		this.logicMap.metaMapGraph.graph.addLink(this.FailLink);
		this.logicMap.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(this.FailNode, new System.Action(this.FailNodeReached), null, null));
		this.logicMap.addJumps(this.node, this.FailNode);
	}

	/// <summary>
	/// The base version only closes links and never calls onEnd; the moving subclass reports
	/// completion.
	/// </summary>
	public virtual void StartMoving(Callback onEnd)
	{
		this.DisableLinks();
	}

	public void DisableLinks()
	{
		if (this.SuccessLink != null)
		{
			this.SuccessLink.isEnabled = false;
		}
		if (this.FailLink != null)
		{
			this.FailLink.isEnabled = false;
		}
	}

	/// <summary>
	/// A jump succeeds when the next stop's Position is no greater than this one's: here 3 and next
	/// 1 opens SuccessLink and points the jump-side neighbour at the next node, while here 1 and
	/// next 2 opens FailLink and points it at FailNode. jumpSide 0 uses left, any other value
	/// right; a stop with no next chain, such as the exit, is left alone.
	/// </summary>
	public void CheckEnable()
	{
		if (this.nextChain != null)
		{
			if (this.nextChain.Position <= this.Position)
			{
				if (this.SuccessLink != null)
				{
					this.SuccessLink.isEnabled = true;
				}
				if (this.jumpSide == 0)
				{
					this.node.left = this.nextChain.node;
				}
				else
				{
					this.node.right = this.nextChain.node;
				}
			}
			else
			{
				if (this.FailLink != null)
				{
					this.FailLink.isEnabled = true;
				}
				if (this.jumpSide == 0)
				{
					this.node.left = this.FailNode;
				}
				else
				{
					this.node.right = this.FailNode;
				}
			}
		}
	}

	/// <summary>
	/// Only a jump toward the next stop or the fail node counts; the chain is then held still and
	/// this stop no longer carries the hero.
	/// </summary>
	public void LeaveNode()
	{
		if (this.logicMap.logicNavigateInMap.gotoNode == this.nextChain.node || this.logicMap.logicNavigateInMap.gotoNode == this.FailNode)
		{
			this.lavaChain.stopped = true;
			this.heroFollowNode = false;
		}
	}

	public void NextChainReached()
	{
		this.lavaChain.stopped = false;
		this.nextChain.heroFollowNode = true;
	}

	/// <summary>
	/// The chain stays stopped through the crash; EndFail reopens it, puts the hero back under this
	/// stop's follow and runs the optional callback.
	/// </summary>
	private void FailNodeReached()
	{
		this.lavaChain.stopped = true;
		LogicPlayerCrashFromLava logicPlayerCrashFromLava = new LogicPlayerCrashFromLava(this.logicMap, this.node, new System.Action(this.EndFail));
		logicPlayerCrashFromLava.CrashPlayer();
	}

	private void EndFail()
	{
		this.lavaChain.stopped = false;
		this.heroFollowNode = true;
		if (this.endFailCallback != null)
		{
			this.endFailCallback.call();
		}
	}
}
