/*
 * Keeps a named, ordered list of map nodes with bounds-checked and end-relative access, bulk
 * visibility toggling, and removal of every listed node from a MetaMapGraph.
 */
using UnityEngine;
using Assets.Plugins.Eldemex;

public class MetaMapNodeTrail {
	public string name;
	public VectorFlash<MetaMapNode> nodes = new VectorFlash<MetaMapNode>();

	public MetaMapNodeTrail(string pName) {
		name = pName;
	}

	public void addNode(MetaMapNode newNode) {
		nodes.push(newNode);
	}

	public MetaMapNode getAt(int i) {
		// Indices outside 0..Length-1 return null. getFirst, getLast and getFromLast do no such
		// check.
		if(i < 0) return null;
		if(i >= nodes.Length) return null;
		return nodes[i];
	}

	public MetaMapNode getFirst() {
		return nodes[0];
	}

	public MetaMapNode getLast() {
		return nodes[nodes.length - 1];
	}
	
	public MetaMapNode getFromLast(int mod) {
		// A mod of 0 gives the last node, and 1 gives the one before it.
		return nodes[nodes.length - 1 - mod];
	}

	public void setVisible(bool b) {
		for(int i = 0; i < nodes.length; i++) {
			this.getAt(i).visual.visible = b;
		}
	}

	public void setArray(VectorFlash<MetaMapNode> pNodes) {
		// Keeps the caller's vector itself, so later addNode calls push into it.
		nodes = pNodes;
	}

	internal void removeFromMap(MetaMapGraph metaMapGraph) {
		for(int i = 0; i < nodes.length; i++) {
			metaMapGraph.removeAllLinksOfNode(nodes[i]);
			metaMapGraph.removeNode(nodes[i]);
		}
	}
}
