/*
 * Runs a lava lift of eight map-graph stops: the given entry node, six moving platforms and the
 * given exit node, linked in that order so the hero can jump from each stop to the next. The
 * constructor builds and wires the chain and leaves it stopped, and Init evaluates each stop's
 * links and releases it. MoveAllPlatform sends every platform to a new height and blocks further
 * calls until all six platforms report back through EndMove, which then re-evaluates the links.
 * The stopped flag is shared with the stops, which also set it while the hero jumps or crashes, so
 * a move cannot start mid-jump.
 */
using System.Collections.Generic;
using UnityEngine;

public class LavaChain : ActorComponent
{
	private LogicMap logicMap;

	private LavaChainMovingNode chain1;

	private LavaChainMovingNode chain2;

	private LavaChainMovingNode chain3;

	private LavaChainMovingNode chain4;

	private LavaChainMovingNode chain5;

	private LavaChainMovingNode chain6;

	/// <summary>
	/// Entry, chain1 to chain6 and exit, in path order; loops over it also reach the two fixed
	/// stops, whose StartMoving never reports back.
	/// </summary>
	public List<LavaChainNode> allLavaChainNode;

	private const float DELAY_BETWEEN_MOVE = 1f;

	private float timeBeforeNextMove;

	/// <summary>
	/// True blocks MoveAllPlatform and pauses the countdown in update; set here while platforms
	/// move and by LavaChainNode while the hero is between stops or crashing.
	/// </summary>
	public bool stopped;

	/// <summary>
	/// Number of platforms that have finished the current move, compared against 6 in EndMove.
	/// </summary>
	private int platformMoving;

	/// <summary>
	/// Each of these getters looks the child up by name in the actor's animation on every access,
	/// with no caching; only InitialFailNode has its null result handled.
	/// </summary>
	private MovieClip InitialFailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_01_InitialFailNode");
		}
	}

	private MovieClip Lava_Chain_01
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_01");
		}
	}

	private MovieClip Lava_Chain_01_Node
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_01_Node");
		}
	}

	private MovieClip Lava_Chain_01_FailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_01_FailNode");
		}
	}

	private MovieClip Lava_Chain_02
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_02");
		}
	}

	private MovieClip Lava_Chain_02_Node
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_02_Node");
		}
	}

	private MovieClip Lava_Chain_02_FailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_02_FailNode");
		}
	}

	private MovieClip Lava_Chain_03
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_03");
		}
	}

	private MovieClip Lava_Chain_03_Node
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_03_Node");
		}
	}

	private MovieClip Lava_Chain_03_FailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_03_FailNode");
		}
	}

	private MovieClip Lava_Chain_04
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_04");
		}
	}

	private MovieClip Lava_Chain_04_Node
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_04_Node");
		}
	}

	private MovieClip Lava_Chain_04_FailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_04_FailNode");
		}
	}

	private MovieClip Lava_Chain_05
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_05");
		}
	}

	private MovieClip Lava_Chain_05_Node
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_05_Node");
		}
	}

	private MovieClip Lava_Chain_05_FailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_05_FailNode");
		}
	}

	private MovieClip Lava_Chain_06
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_06");
		}
	}

	private MovieClip Lava_Chain_06_Node
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_06_Node");
		}
	}

	private MovieClip Lava_Chain_06_FailNode
	{
		get
		{
			return (MovieClip)this.logicMap.actor.renderComponent.animView.anim.getChildByName("Lava_Chain_06_FailNode");
		}
	}

	/// <summary>
	/// All stops are created before any SetNextChain call, because SetNextChain reads the next
	/// stop's graph node.
	/// </summary>
	public LavaChain(LogicMap i_LogicMap, MetaMapNode i_EntryNode, MetaMapNode i_ExitNode, int entryPos, int exitPos, int i_JumpSide, Callback i_EndFailCallback = null)
	{
		this.logicMap = i_LogicMap;
		this.logicMap.actor.addComponent(this);
		this.allLavaChainNode = new List<LavaChainNode>();
		// The entry and exit wrap existing map nodes, while each moving platform makes a new map
		// node from its MovieClip.
		LavaChainNode lavaChainNode = new LavaChainNode(this, this.logicMap, i_EntryNode, entryPos, i_JumpSide, i_EndFailCallback);
		this.allLavaChainNode.Add(lavaChainNode);
		this.chain1 = new LavaChainMovingNode(this, this.logicMap, this.Lava_Chain_01_Node, this.Lava_Chain_01, "platformChain01", i_JumpSide, i_EndFailCallback);
		this.allLavaChainNode.Add(this.chain1);
		this.chain2 = new LavaChainMovingNode(this, this.logicMap, this.Lava_Chain_02_Node, this.Lava_Chain_02, "platformChain02", i_JumpSide, i_EndFailCallback);
		this.allLavaChainNode.Add(this.chain2);
		this.chain3 = new LavaChainMovingNode(this, this.logicMap, this.Lava_Chain_03_Node, this.Lava_Chain_03, "platformChain03", i_JumpSide, i_EndFailCallback);
		this.allLavaChainNode.Add(this.chain3);
		this.chain4 = new LavaChainMovingNode(this, this.logicMap, this.Lava_Chain_04_Node, this.Lava_Chain_04, "platformChain04", i_JumpSide, i_EndFailCallback);
		this.allLavaChainNode.Add(this.chain4);
		this.chain5 = new LavaChainMovingNode(this, this.logicMap, this.Lava_Chain_05_Node, this.Lava_Chain_05, "platformChain05", i_JumpSide, i_EndFailCallback);
		this.allLavaChainNode.Add(this.chain5);
		this.chain6 = new LavaChainMovingNode(this, this.logicMap, this.Lava_Chain_06_Node, this.Lava_Chain_06, "platformChain06", i_JumpSide, i_EndFailCallback);
		// The last platform's fail node keeps its own height instead of tracking the platform each
		// frame.
		this.chain6.failNodeFollow = false;
		this.allLavaChainNode.Add(this.chain6);
		LavaChainNode lavaChainNode2 = new LavaChainNode(this, this.logicMap, i_ExitNode, exitPos, i_JumpSide, i_EndFailCallback);
		lavaChainNode2.HeroCantFollow = true;
		this.allLavaChainNode.Add(lavaChainNode2);
		// The entry gets a fail link only when the animation holds an InitialFailNode clip.
		lavaChainNode.SetNextChain(this.chain1);
		if (this.InitialFailNode != null)
		{
			lavaChainNode.SetFailNode(this.InitialFailNode);
		}
		this.chain1.SetNextChain(this.chain2);
		this.chain1.SetFailNode(this.Lava_Chain_01_FailNode);
		this.chain2.SetNextChain(this.chain3);
		this.chain2.SetFailNode(this.Lava_Chain_02_FailNode);
		this.chain3.SetNextChain(this.chain4);
		this.chain3.SetFailNode(this.Lava_Chain_03_FailNode);
		this.chain4.SetNextChain(this.chain5);
		this.chain4.SetFailNode(this.Lava_Chain_04_FailNode);
		this.chain5.SetNextChain(this.chain6);
		this.chain5.SetFailNode(this.Lava_Chain_05_FailNode);
		this.chain6.SetNextChain(lavaChainNode2);
		this.chain6.SetFailNode(this.Lava_Chain_06_FailNode);
		// Stays stopped until Init, so no move can start before the links have been evaluated.
		this.stopped = true;
	}

	/// <summary>
	/// Clears the follow flag on every stop, so no platform keeps placing the hero on itself.
	/// </summary>
	public void RemoveHeroFollow()
	{
		for (int i = 0; i < this.allLavaChainNode.Count; i++)
		{
			this.allLavaChainNode[i].heroFollowNode = false;
		}
	}

	/// <summary>
	/// Sets each stop's live link from the starting heights the platforms picked in their
	/// constructors, then allows moves.
	/// </summary>
	public void Init()
	{
		for (int i = 0; i < this.allLavaChainNode.Count; i++)
		{
			this.allLavaChainNode[i].CheckEnable();
		}
		this.timeBeforeNextMove = 1f;
		this.stopped = false;
		this.platformMoving = 0;
	}

	public override void update()
	{
		base.update();
		if (!this.stopped)
		{
			this.timeBeforeNextMove -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Returns at once while platforms are moving or a stop holds the chain; otherwise StartMoving
	/// closes every link and receives EndMove as the completion callback.
	/// </summary>
	public void MoveAllPlatform()
	{
		if (this.stopped)
		{
			return;
		}
		this.stopped = true;
		this.platformMoving = 0;
		for (int i = 0; i < this.allLavaChainNode.Count; i++)
		{
			this.allLavaChainNode[i].StartMoving(new Callback(this.EndMove));
		}
		JukeBox.playSoundUpAccordingToPlayerDist(this.Lava_Chain_03, ModelSoundEnum.SFX_HEX_VOLCANO_LAVA_ELEVATOR_DOWN);
	}

	/// <summary>
	/// Only the six moving platforms call this, each once when its animation reaches the new frame;
	/// the sixth call reopens the chain and rebuilds every stop's link from the new heights, e.g.
	/// chain2 at 3 and chain3 at 1 gives chain2 its success link because 1 &lt;= 3.
	/// </summary>
	private void EndMove()
	{
		this.platformMoving++;
		if (this.platformMoving >= 6)
		{
			this.stopped = false;
			this.timeBeforeNextMove = 1f;
			for (int i = 0; i < this.allLavaChainNode.Count; i++)
			{
				this.allLavaChainNode[i].CheckEnable();
			}
		}
	}
}
