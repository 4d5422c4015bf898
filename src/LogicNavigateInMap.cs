/*
 * Moves the hero cursor between the nodes of a map graph one hop at a time, driven by directional
 * and confirm input that is polled on every update. A directional press looks at the neighbour on
 * that side of gotoNode. A usable neighbour becomes gotoNode, and if the movement control is idle,
 * setNextNode aims it at the next hop and registers hasArrivedToNode as the arrival callback. On
 * arrival the trip either stops or chains another hop. currentNode, gotoNode and lastNode are
 * shared by every method here, and HasDestination shuts out new input while a trip is running.
 */
using UnityEngine;

public class LogicNavigateInMap : ActorComponent {
	public MetaMapNode lastNode;
	public MetaMapNode currentNode;
	public MetaMapGraph metaMapGraph;
	public MetaMapNode gotoNode;
	private ActorMapLogic actorGameLogic;
	/// <summary>
	/// One view per graph node, in graph index order, filled by createNodes; getViewFromNode
	/// searches it linearly.
	/// </summary>
	public VectorFlash<ViewMapNode> views = new VectorFlash<ViewMapNode>();
	public Callback callbackArriveToNode;
	/// <summary>
	/// Set by setNextNode and cleared only when hasArrivedToNode finds currentNode equal to
	/// gotoNode; while it is true, navigateBasedOnInput starts no new moves.
	/// </summary>
	public bool HasDestination;

	public bool canInput = true;

	public LogicNavigateInMap(ActorMapLogic pActorGameLogic) {
		actorGameLogic = pActorGameLogic;
		HasDestination = false;
	}

	/// <summary>
	/// createNodes reads metaMapGraph.graph, so metaMapGraph must be assigned before start runs.
	/// </summary>
	public override void start() {
		base.start();
		createNodes();
	}

	/// <summary>
	/// Collapses lastNode, gotoNode and currentNode onto one node, so getNextNode sees no pending
	/// trip; a null node is ignored and, unlike quickPlaceHeroOnNode, no refresh follows.
	/// </summary>
	public void setPosOfHeroOnNode(MetaMapNode node) {
		if (node == null) {
			return;
		}

		actorGameLogic.heroCursor.px = node.x;
		actorGameLogic.heroCursor.py = node.y;
		actorGameLogic.controlFromMap.gotoPoint.x = node.x;
		actorGameLogic.controlFromMap.gotoPoint.y = node.y;
		lastNode = node;
		gotoNode = node;
		currentNode = node;
	}

	public void createNodes() {
		for (int i = 0; i < metaMapGraph.graph.numNodes; i++) {
			MetaMapNode mapNode = metaMapGraph.getMapNodeAt(i);
			addNodeView(mapNode);
		}
	}

	public ViewMapNode addNodeView(MetaMapNode graphNode) {
		ViewMapNode v = new ViewMapNode(graphNode.visual);
		v.graphNode = graphNode;
		views.push(v);
		return v;
	}

	public bool autoPlaySound = true;
	public override void update() {
		base.update();
		navigateBasedOnInput();
	}

	void navigateBasedOnInput() {
		if (!actorGameLogic.controlFromMap.enabled) {
			return;
		}
		if (!canInput) {
			return;
		}
		if (currentNode == null) {
			return;
		}


		// Each direction re-checks HasDestination, so once one press starts a trip, the later
		// checks in the same frame are skipped; the trigger fires for currentNode even when the
		// move turns out blocked.
		if (!HasDestination && InputManager.inputUiDown()) {
			actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerDownNode(currentNode);
			// The neighbour is read from gotoNode; outside a trip it equals currentNode.
			checkToGoToNodeFromInput(gotoNode.down, ModelSideEnum.DOWN);
		}
		if (!HasDestination && InputManager.inputUiRight()) {
			actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerRightNode(currentNode);
			checkToGoToNodeFromInput(gotoNode.right, ModelSideEnum.RIGHT);
		}

		if (!HasDestination && InputManager.inputUiLeft()) {
			actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerLeftNode(currentNode);
			checkToGoToNodeFromInput(gotoNode.left, ModelSideEnum.LEFT);
		}
		if (!HasDestination && InputManager.inputUiUp()) {
			actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerUpNode(currentNode);
			checkToGoToNodeFromInput(gotoNode.up, ModelSideEnum.UP);
		}

		// Confirm enters the node only while the movement control reports it is not moving.
		if (!HasDestination && InputManager.inputOk() && !actorGameLogic.controlFromMap.isMoving()) {
			enterNode(currentNode);
		}
	}

	/// <summary>
	/// A blocked side plays the blocked animation toward modelSide, but only when the cursor's
	/// physics is at rest; otherwise the node is offered to selectNode.
	/// </summary>
	void checkToGoToNodeFromInput(MetaMapNode node, ModelSide modelSide) {
		if (isNodeBlocked(node)) {
			if (!actorGameLogic.heroCursor.physicComponent.isMoving()) {
				actorGameLogic.heroCursor.heroRenderer.animBlocked(modelSide);
			}
			return;
		}
		selectNode(node);
	}

	/// <summary>
	/// Blocked means the side holds the NULL_NODE sentinel or the graph has no enabled link between
	/// that node and currentNode.
	/// </summary>
	bool isNodeBlocked(MetaMapNode node) {
		if (node.isNull) {
			return true;
		}

		if (!metaMapGraph.hasLinkEnabledBetween(node, currentNode)) {
			return true;
		}
		return false;
	}
	public void enterNode(MetaMapNode newNode) {
		actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerActionNode(newNode);
	}

	/// <summary>
	/// Ignores the call when newNode is already the target, when a trip is underway (gotoNode
	/// differs from currentNode) or when no enabled link exists; if the control is still moving,
	/// gotoNode is set but no hop starts here.
	/// </summary>
	public void selectNode(MetaMapNode newNode) {
		if (gotoNode == newNode) {
			return;
		}

		if (gotoNode != currentNode) {
			return;
		}

		if (!metaMapGraph.hasLinkEnabledBetween(newNode, currentNode)) {
			return;
		}

		gotoNode = newNode;

		if (!actorGameLogic.controlFromMap.isMoving()) {
			setNextNode();
		}
	}


	public void quickPlaceHeroOnNode(MetaMapNode node) {
		actorGameLogic.heroCursor.px = node.x;
		actorGameLogic.heroCursor.py = node.y;

		currentNode = node;
		gotoNode = node;
		lastNode = node;

		actorGameLogic.controlFromMap.gotoPoint.x = node.x;
		actorGameLogic.controlFromMap.gotoPoint.y = node.y;

		refresh();
	}

	/// <summary>
	/// Order matters: the arrival callback and the exit trigger for the node being left come before
	/// currentNode moves on, so during travel currentNode already names the hop's target.
	/// </summary>
	void setNextNode() {
		if (autoPlaySound) {
			JukeBox.playSound(ModelSoundEnum.SFX_HEX_PLAYER_MOVE_BETWEEN_NODES);
		}
		actorGameLogic.controlFromMap.callbackOnArrive = new Callback(hasArrivedToNode);

		actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerExitNode(currentNode);

		lastNode = currentNode;
		// getNextNode reads currentNode before this assignment replaces it.
		currentNode = getNextNode();

		actorGameLogic.controlFromMap.gotoPoint.x = currentNode.x;
		actorGameLogic.controlFromMap.gotoPoint.y = currentNode.y;

		HasDestination = true;
		refresh();
	}

	/// <summary>
	/// Re-aims the movement control at currentNode and, when i_QuickGoto is true, also calls its
	/// quickGoto; does nothing while currentNode is null.
	/// </summary>
	public void UpdateGotoPoint(bool i_QuickGoto) {
		if (currentNode != null) {
			actorGameLogic.controlFromMap.gotoPoint.x = currentNode.x;
			actorGameLogic.controlFromMap.gotoPoint.y = currentNode.y;
			if (i_QuickGoto) {
				actorGameLogic.controlFromMap.quickGoto();
			}
		}
	}

	/// <summary>
	/// While a target is pending, takes element 1 of the contagionResearch result from currentNode
	/// to gotoNode as the next hop.
	/// </summary>
	MetaMapNode getNextNode() {
		if (currentNode == gotoNode) {
			return gotoNode;
		}

		VectorFlash<GraphNode> res = metaMapGraph.graph.contagionResearch(currentNode, gotoNode, true);
		return res[1] as MetaMapNode;
	}

	/// <summary>
	/// Runs the external callback, then the reach trigger; at gotoNode it clears HasDestination and
	/// stops, otherwise setNextNode chains the next hop.
	/// </summary>
	void hasArrivedToNode() {
		if (callbackArriveToNode != null) {
			callbackArriveToNode.call();
		}

		// Captured before triggerReachNode runs.
		bool arrivedOnDestination = currentNode == gotoNode;
		actorGameLogic.fxMap.logicMap.logicEnterNodes.triggerReachNode(currentNode);

		if (arrivedOnDestination) {
			HasDestination = false;
			actorGameLogic.controlFromMap.stopOnGotoPoint();
		} else {
			setNextNode();
		}
	}

	/// <summary>
	/// Does nothing when the graph returns no adjacent node.
	/// </summary>
	public void selectFirstAdjacent() {
		MetaMapNode adjacentNode = metaMapGraph.getFirstAdjacent(currentNode);
		if (adjacentNode != null) {
			selectNode(adjacentNode);
		}
	}


	/// <summary>
	/// Matches by reference and returns null when no view wraps the node.
	/// </summary>
	public ViewMapNode getViewFromNode(GraphNode graphNode) {
		for (int i = 0; i < views.length; i++) {
			ViewMapNode v = views[i];
			if (v.graphNode == graphNode) {
				return v;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the view of gotoNode, the chosen destination, not of the node the cursor stands on.
	/// </summary>
	public ViewMapNode getViewSelected() {
		return getViewFromNode(gotoNode);
	}
}
