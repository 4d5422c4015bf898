// Stands in for the engine's Graph, GraphNode and GraphLink: nodes at positions joined by links, with path search.
using System.Collections.Generic;

public class GraphNode {
	public float x;
	public float y;

	public GraphNode(float x, float y) {
		this.x = x;
		this.y = y;
	}
}

public class GraphLink {
	public GraphNode node1;
	public GraphNode node2;

	public GraphLink(GraphNode node1, GraphNode node2) {
		this.node1 = node1;
		this.node2 = node2;
	}
}

public class Graph {
	VectorFlash<GraphNode> m_nodes = new VectorFlash<GraphNode>();
	VectorFlash<GraphLink> m_links = new VectorFlash<GraphLink>();

	public int numNodes {
		get { return m_nodes.Count; }
	}

	public void addNode(GraphNode node) {
		m_nodes.Add(node);
	}

	public void removeNode(GraphNode node) {
		m_nodes.Remove(node);
	}

	public GraphNode getNodeAt(int i) {
		return m_nodes[i];
	}

	public void addLink(GraphLink link) {
		m_links.Add(link);
	}

	public void removeLink(GraphLink link) {
		m_links.Remove(link);
	}

	public GraphLink getLinkAt(int i) {
		return m_links[i];
	}

	// The first link from node1 to node2 (either way round when bothWays), or null.
	public GraphLink getLink(GraphNode node1, GraphNode node2, bool bothWays) {
		for (int i = 0; i < m_links.Count; i++) {
			GraphLink l = m_links[i];
			if (l.node1 == node1 && l.node2 == node2) return l;
			if (bothWays && l.node1 == node2 && l.node2 == node1) return l;
		}
		return null;
	}

	// Appends the links that touch the node to list and returns it.
	public VectorFlash<GraphLink> getLinksOf(GraphNode node, VectorFlash<GraphLink> list) {
		for (int i = 0; i < m_links.Count; i++) {
			if (m_links[i].node1 == node || m_links[i].node2 == node) list.Add(m_links[i]);
		}
		return list;
	}

	// The nodes linked to node (either way round), in link order.
	public VectorFlash<GraphNode> getAdjacents(GraphNode node) {
		return getNeighbours(node, true);
	}

	VectorFlash<GraphNode> getNeighbours(GraphNode node, bool bothWays) {
		VectorFlash<GraphNode> result = new VectorFlash<GraphNode>();
		for (int i = 0; i < m_links.Count; i++) {
			GraphLink l = m_links[i];
			if (l.node1 == node) result.addIfNotIn(l.node2);
			else if (bothWays && l.node2 == node) result.addIfNotIn(l.node1);
		}
		return result;
	}

	// A shortest path (fewest links) by spreading out from start: the nodes from start to goal, both included;
	// empty when goal can't be reached. Links are followed either way round when bothWays.
	public VectorFlash<GraphNode> contagionResearch(GraphNode start, GraphNode goal, bool bothWays) {
		VectorFlash<GraphNode> path = new VectorFlash<GraphNode>();
		Dictionary<GraphNode, GraphNode> cameFrom = new Dictionary<GraphNode, GraphNode>();
		Queue<GraphNode> queue = new Queue<GraphNode>();
		cameFrom[start] = null;
		queue.Enqueue(start);
		while (queue.Count > 0) {
			GraphNode current = queue.Dequeue();
			if (current == goal) {
				for (GraphNode n = goal; n != null; n = cameFrom[n]) path.Insert(0, n);
				return path;
			}
			VectorFlash<GraphNode> next = getNeighbours(current, bothWays);
			for (int i = 0; i < next.Count; i++) {
				if (cameFrom.ContainsKey(next[i])) continue;
				cameFrom[next[i]] = current;
				queue.Enqueue(next[i]);
			}
		}
		return path;
	}
}
