/// <summary>
/// A map graph node holding a position, a display clip and four directional neighbours, which
/// default to the NULL_NODE sentinel instead of null. MetaMapLink fills the neighbours, while
/// clearLinkWith and clear reset them. isNull compares against the sentinel by reference.
/// </summary>
public class MetaMapNode : GraphNode {
	public MovieClip visual;
	public static MetaMapNode NULL_NODE = new MetaMapNode(string.Empty, ModelMapEnum.NULL, null);
	public string name;
	public ActorMapLogic actorMapLogic;
	public ModelMap modelMap;

	public MetaMapNode left = NULL_NODE;
	public MetaMapNode right = NULL_NODE;
	public MetaMapNode up = NULL_NODE;
	public MetaMapNode down = NULL_NODE;

	public MetaSongProgress metaSongProgress = MetaSongProgress.NULL;

	public MetaMapNode(string nameOfNode, ModelMap pModelMap, ActorMapLogic pActorMapLogic) : base(0, 0) {
		name = nameOfNode;
		modelMap = pModelMap;
		actorMapLogic = pActorMapLogic;
	}

	/// <summary>
	/// Moves the clip along with the node, so visual must already be set.
	/// </summary>
	public void SetPosition(float i_X, float i_Y) {
		x = i_X;
		y = i_Y;
		visual.x = x;
		visual.y = y;
	}

	/// <summary>
	/// The node sits one unit up and left of its clip: a clip at (100, 50) gives a node at (99,
	/// 49); a null clip leaves the position unchanged.
	/// </summary>
	public void setVisualNode(MovieClip mc) {
		visual = mc;
		if (visual != null) {
			x = visual.x - 1f;
			y = visual.y - 1f;
		}
	}

	private Point pTemp = new Point();
	/// <summary>
	/// pTemp is reused as input and then replaced by the point GetDepthPos returns.
	/// </summary>
	public void SetDepthPos(int depth) {
		pTemp.x = visual.x;
		pTemp.y = visual.y;
		pTemp = visual.GetDepthPos(pTemp, depth);
		x = pTemp.x;
		y = pTemp.y;
	}

	public void clearLinkWith(MetaMapNode node) {
		if (left == node) {
			left = NULL_NODE;
		}
		if (right == node) {
			right = NULL_NODE;
		}
		if (up == node) {
			up = NULL_NODE;
		}
		if (down == node) {
			down = NULL_NODE;
		}
	}

	public void clear() {
		left = NULL_NODE;
		right = NULL_NODE;
		up = NULL_NODE;
		down = NULL_NODE;
	}

	public bool isNull {
		get {
			return this == NULL_NODE;
		}
	}

	public string getName() {
		return name;
	}

	/// <summary>
	/// Equality here is by name, not by reference.
	/// </summary>
	public bool isEquals(MetaMapNode node) {
		return name == node.name;
	}
}
