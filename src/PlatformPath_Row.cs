/*
 * Wraps one row clip as a strip of up to three graph nodes and keeps a hero standing on its end
 * nodes pinned to them as the clip moves. CreateNodes reads child clips named by the prefix plus 1
 * to 3, adds a node for each, and links neighbours. It also registers enter callbacks on the first
 * and last nodes that set or clear heroFollowingNode. RefreshPosition runs from this component's
 * update and from the owning path, refreshing end node depths and snapping a followed hero onto
 * its node. Fall and Loop drive the TrailFall frame that SetExitLink creates.
 */
using System.Collections.Generic;

public class PlatformPath_Row : ActorComponent {
	private LogicMapVolcan_Part2_old logicMapVolcan_Part2;

	public MovieClip rowVisual;
	public MetaMapNode firstNode;
	public MetaMapNode lastNode;
	public MetaMapLink goUpLink;
	public MetaMapNode entryNode;
	public MetaMapLink exitLink;
	private LogicGotoFrame TrailFall;
	public MetaMapNode heroFollowingNode;
	public bool canMove;
	public bool loopedOnce;

	public PlatformPath_Row(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip mc, string platformPrefix) {
		this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
		this.rowVisual = mc;
        
        this.CreateNodes(platformPrefix);
		this.heroFollowingNode = null;
		this.firstNode.SetDepthPos(2);
		this.lastNode.SetDepthPos(2);
		this.loopedOnce = false;
        this.canMove = true;

    }

    public override void update() {
		base.update();

		this.RefreshPosition();
	}

	public void RefreshPosition() {
        firstNode.SetDepthPos(2);
		lastNode.SetDepthPos(2);

		if (this.heroFollowingNode != null) {
			this.logicMapVolcan_Part2.actorMapLogic.heroCursor.physicComponent.stopMovement();
			logicMapVolcan_Part2.logicNavigateInMap.quickPlaceHeroOnNode(this.heroFollowingNode);
		}
	}

	/// <summary>
	/// Children that are not found are skipped, but at least one must exist because firstNode is
	/// nodes[0]; with a single child, firstNode and lastNode are the same node.
	/// </summary>
	private void CreateNodes(string platformPrefix) {
		List<MovieClip> platformNodes = new List<MovieClip>();
		for (int i = 1; i <= 3; ++i) {
			MovieClip mc = this.rowVisual.getChildByName(platformPrefix + i) as MovieClip;
			if (mc != null) {
				platformNodes.Add(mc);
			}
		}

		List<MetaMapNode> nodes = new List<MetaMapNode>();
		for (int i = 0; i < platformNodes.Count; i++) {
			MetaMapNode node = new MetaMapNode(platformNodes[i].name, ModelMapEnum.MAP_VOLCAN_PART1, this.logicMapVolcan_Part2.actorMapLogic);
			node.setVisualNode(platformNodes[i]);
			this.logicMapVolcan_Part2.metaMapGraph.graph.addNode(node);
			nodes.Add(node);
		}
		this.firstNode = nodes[0];
		logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(this.firstNode, HeroFollowFirstNode, null, HeroStopFollowNode));
		this.lastNode = nodes[nodes.Count - 1];
		logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(this.lastNode, HeroFollowLastNode, null, HeroStopFollowNode));

		if (nodes.Count > 1) {
			for (int i = 0; i < nodes.Count - 1; ++i) {
				MetaMapNode nodeA = nodes[i];
				MetaMapNode nodeB = nodes[i + 1];
				logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(nodeA, nodeB, true);
				logicMapVolcan_Part2.AddJumpsToMovingNode(nodeA, nodeB);
			}
		}
	}

	private void HeroFollowFirstNode() {
		this.heroFollowingNode = this.firstNode;
		this.RefreshPosition();
	}

	private void HeroFollowLastNode() {
		this.heroFollowingNode = this.lastNode;
		this.RefreshPosition();
	}

	public void HeroStopFollowNode() {
		this.heroFollowingNode = null;
	}

	public void SetExitLink() {
		this.TrailFall = new LogicGotoFrame(1, this.rowVisual.getChildByName("TrailFall") as MovieClip);
		this.actor.addComponent(this.TrailFall);
	}

	public void Fall() {
		// Jumps to the last frame only while the trail sits at frame 1, so calls on later frames
		// do nothing until Loop resets it to frame 1.
		if (this.TrailFall != null && this.TrailFall.visualMc.currentFrame == 1) {
			this.TrailFall.frame = this.TrailFall.visualMc.totalFrames;
		}
	}

	public void Loop() {
		// Setting loopedOnce allows the owning path to wrap this row back down when it passes the
		// top of its band.
		this.loopedOnce = true;
		if (this.TrailFall != null) {
			this.TrailFall.frame = 1;
			this.TrailFall.quickGoto();
		}
	}
}
