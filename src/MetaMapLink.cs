/// <summary>
/// Links two map nodes and, by default, writes their directional neighbour fields from their
/// relative positions. Horizontal links compare x and vertical links compare y, and uniDirectional
/// sets only node1's side. NULL_LINK is a sentinel that isNull compares by reference.
/// </summary>
public class MetaMapLink : GraphLink {
	public static MetaMapLink NULL_LINK = new MetaMapLink(null, null, false);
	public bool isHorizontal;
	public bool isEnabled = true;

	public MetaMapLink(MetaMapNode node1, MetaMapNode node2, bool pIsHorizontal, bool autoSetup = true, bool uniDirectional = false)
		: base(node1, node2) {
		isHorizontal = pIsHorizontal;

		if (autoSetup) {
			setUpLeftRightDown(node1, node2, isHorizontal, uniDirectional);
		}
	}

	public bool isNull() {
		return this == NULL_LINK;
	}
	/// <summary>
	/// Each node drops its reference to the other, so the cleared sides fall back to NULL_NODE.
	/// </summary>
	public void clear() {
		(node1 as MetaMapNode).clearLinkWith((node2 as MetaMapNode));
		(node2 as MetaMapNode).clearLinkWith((node1 as MetaMapNode));
	}

	/// <summary>
	/// Example: horizontal with node1.x=0 and node2.x=10 sets node1.right=node2 and
	/// node2.left=node1; equal x takes the left branch, a smaller y counts as up, and a null node1
	/// sets nothing.
	/// </summary>
	public static void setUpLeftRightDown(MetaMapNode node1, MetaMapNode node2, bool isHorizontal, bool uniDirectional = false) {
		if (node1 != null) {
			if (isHorizontal) {
				if (node2.x > node1.x) {
					node1.right = node2;
					if (!uniDirectional) {
						node2.left = node1;
					}

				} else {
					node1.left = node2;
					if (!uniDirectional) {
						node2.right = node1;
					}

				}
			} else {
				if (node2.y < node1.y) {
					node1.up = node2;
					if (!uniDirectional) {
						node2.down = node1;
					}

				} else {
					node1.down = node2;
					if (!uniDirectional) {
						node2.up = node1;
					}

				}
			}
		}
	}
	public MetaMapNode getNode1() {
		return node1 as MetaMapNode;
	}
	public MetaMapNode getNode2() {
		return node2 as MetaMapNode;
	}
}
