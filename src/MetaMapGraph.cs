/*
 * Wraps a Graph whose nodes and links are MetaMapNode and MetaMapLink objects, and creates them
 * with the shared ModelMap and ActorMapLogic. Link creation derives a direction flag from the
 * angle between the two nodes' x/y positions, then adds the link to the graph. Removing a node
 * also takes it out of the heliport and boat-port lists, clears and removes its links, and hides
 * its visual. The lookups by name, visual, song or position each scan nodes in index order and
 * return the first match, or null. The enabled-path check asks the graph's contagionResearch for a
 * node sequence, then tests the link between each consecutive pair.
 */
using System;
using UnityEngine;
using Assets.Plugins.Eldemex;

public class MetaMapGraph {
	public MetaMapNode startingNode;
	public Graph graph = new Graph();
	
	public ActorMapLogic actorMapLogic;
	public ModelMap modelMap;
	
	public VectorFlash<MetaMapNode> allHeliports = new VectorFlash<MetaMapNode>();
	public VectorFlash<MetaMapNode> allBoatPorts = new VectorFlash<MetaMapNode>();
	
	public MetaMapGraph(ActorMapLogic pActorMapLogic, ModelMap pModelMap) {
		actorMapLogic = pActorMapLogic;
		modelMap = pModelMap;
	}

	public MetaMapNode createAndAddNode(string name) {
		MetaMapNode ret = new MetaMapNode(name, this.modelMap, actorMapLogic);
		// A duplicate name only logs an error and the node is still added; later name lookups
		// return whichever copy has the lower index.
		if(getMapNodeByName(name) != null) UnityEngine.Debug.LogError("Node already exist");
		
		graph.addNode(ret);
		return ret;
	}

	public MetaMapLink createAndAddLink_DEPRECATED(string name1, string name2) {
		MetaMapNode node1 = this.getMapNodeByName(name1);
		MetaMapNode node2 = this.getMapNodeByName(name2);
		
		// These checks only log, and execution continues to the next line, which reads the
		// coordinates of both nodes.
		if(node1 == null) UnityEngine.Debug.LogError("Node1 is null");
		if(node2 == null) UnityEngine.Debug.LogError("Node2 is null");
		
		float radians = Mathf.Atan2(node2.y - node1.y, node2.x - node1.x);
		float angle = Mathf.Rad2Deg * radians;
		// Atan2 gives degrees in (-180, 180], so the flag is true for anything below 45. For
		// example, straight right (0) and straight down (-90) give true, while straight left (180)
		// gives false.
		bool bDirection = angle < 45;
		
		MetaMapLink ret = new MetaMapLink(node1, node2, bDirection, true, false);
		graph.addLink(ret);

		return ret;
	}
	
	public MetaMapLink createAndAddLink2(MetaMapNode node1, MetaMapNode node2) {
		if (node1 == null) Debug.LogError("Node1 is null");
		if (node2 == null) Debug.LogError("Node2 is null");
		
		float radians = Mathf.Atan2(node2.y - node1.y, node2.x - node1.x);
		float angle = Mathf.Abs(Mathf.Rad2Deg * radians);
		// The absolute angle lies in [0, 180], so the flag is true within 45 degrees of horizontal
		// in either direction. For example, dx=10, dy=5 gives 26.6 and true; dx=0, dy=10 gives 90
		// and false; dx=-10, dy=2 gives 168.7 and true.
		bool bDirection = angle <= 45 || angle >= 135;
		
		MetaMapLink ret = new MetaMapLink(node1, node2, bDirection, true, false);
		graph.addLink(ret);

		return ret;
	}

	public MetaMapLink CreateUniDirectionalLink(MetaMapNode node1, MetaMapNode node2, bool autoSetup = true) {
		float radians = Mathf.Atan2(node2.y - node1.y, node2.x - node1.x);
		float angle = Mathf.Abs(Mathf.Rad2Deg * radians);
		bool bDirection = angle <= 45 || angle >= 135;
		
		// Uses the same direction test as createAndAddLink2, but passes autoSetup through as the
		// fourth argument and true as the fifth.
		MetaMapLink ret = new MetaMapLink(node1, node2, bDirection, autoSetup, true);
		graph.addLink(ret);

		return ret;
	}


	public void removeLinkBetweenNode(MetaMapNode node1, MetaMapNode node2) {
		GraphLink link = graph.getLink(node1, node2, true);
		node1.clearLinkWith(node2);
		node2.clearLinkWith(node1);
		
		// Lookups repeat until none is found, so every link the graph returns for this pair is
		// removed, not just the first.
		while(link != null) {
			graph.removeLink(link);
			link = graph.getLink(node1, node2, true);
		}
	}
	
	public void enableLinkBetweenNode(MetaMapNode node1, MetaMapNode node2, bool pEnabled) {
		MetaMapLink graphLink = getLink(node1, node2);
		// Assumes a MetaMapLink exists between the pair; a null result from getLink throws here.
		graphLink.isEnabled = pEnabled;
	}

	public void removeNode(MetaMapNode node) {
		int index = allBoatPorts.IndexOf(node);
		if(index != -1) allBoatPorts.splice(index, 1);
		
		index = allHeliports.IndexOf(node);
		if(index != -1) allHeliports.splice(index, 1);
		
		// Links are cleared and removed before the node leaves the graph.
		removeAllLinksOfNode(node);
        graph.removeNode(node);
		if(node.visual != null) node.visual.visible = false;
	}

    public void removeAllLinksOfNode(MetaMapNode node) {
		VectorFlash<GraphLink> linkArray = graph.getLinksOf(node, new VectorFlash<GraphLink>());
		for(int i = 0; i < linkArray.length; i++) {
			MetaMapLink link = linkArray[i] as MetaMapLink;
			// Each link is cleared on the MetaMapLink side before it is removed from the graph.
			link.clear();
			graph.removeLink(link);
		}
	}
	
	public MetaMapNode getMapNodeFromVisual(DisplayObject visual) {
		for(int i = 0; i < graph.numNodes; i++) {
			MetaMapNode node = this.getMapNodeAt(i) as MetaMapNode;

			if(node.visual == visual) return node;
		}
		
		return null;
	}

	public MetaMapNode getMapNodeAt(int i) {
		return graph.getNodeAt(i) as MetaMapNode;
	}

	public MetaMapNode getMapNodeByName(string name) {
		for(int i = 0; i < graph.numNodes; i++) {
			MetaMapNode node = this.getMapNodeAt(i) as MetaMapNode;

			if(node.getName() == name) return node;
		}
		
		return null;
	}


	public MetaMapLink getMapLinkAt(int i) {
		return graph.getLinkAt(i) as MetaMapLink;
	}

	public MetaMapNode getFirstAdjacent(MetaMapNode node) {
		VectorFlash<GraphNode> nodesArray = graph.getAdjacents(node);
		// Returns null for a node with no adjacents; otherwise returns the first one in the
		// graph's adjacency order.
		if(nodesArray.Length <= 0) return null;
		
		return nodesArray[0] as MetaMapNode;
	}
	
	public MetaMapLink getLink(MetaMapNode node1, MetaMapNode node2) {
		MetaMapLink ret = graph.getLink(node1, node2, true) as MetaMapLink;
		return ret;
	}

	public bool hasLinkEnabledBetween(MetaMapNode node1, MetaMapNode node2) {
		VectorFlash<GraphNode> nodeArray = graph.contagionResearch(node1, node2, true);
		// The result is read as a chain: 0 or 1 entries mean false. For [A,B,C], the links A-B and
		// B-C must both be enabled.
		if(nodeArray.Length <= 1) return false;
		
		for(int i = 0; i < nodeArray.length - 1; i++) {
			MetaMapNode currentNode = nodeArray[i] as MetaMapNode;
			MetaMapNode nextNode = nodeArray[i+1] as MetaMapNode;
			MetaMapLink link = getLink(currentNode, nextNode);
			if(!link.isEnabled) return false;
		}

		return true;
	}

	public MetaMapNode getNodeOfSong(ModelStoryCheckpoint m) {
		for(int i = 0; i < graph.numNodes; i++) {
			MetaMapNode node = this.getMapNodeAt(i) as MetaMapNode;

			// Returns the first node whose song progress model equals the checkpoint.
			if(node.metaSongProgress.modelSong.isEquals(m)) return node;
		}
		
		return null;
	}

	public MetaMapNode getNodeFromPosition(int x, int y, int distThresholdSquared) {
		for(int i = 0; i < graph.numNodes; i++) {
			MetaMapNode node = this.getMapNodeAt(i) as MetaMapNode;
			float dist = MyMath.distSquared(node.x, node.y, x, y);
			
			// Squared distances avoid a square root, and the test is strict. For a threshold of
			// 100 (radius 10), a node at offset (6,8) gives exactly 100 and is not accepted. The
			// first node in index order wins, not the nearest.
			if(dist < distThresholdSquared) return node;
		}
		
		return null;
	}
}
