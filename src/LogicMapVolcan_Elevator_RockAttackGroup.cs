/*
 * Chooses elevator nodes for attacks so that each node holds at most one rock at a time. allNodes
 * is the pool of free nodes. A rock attack moves its node into busyNodes, and the attack's end
 * callback moves it back. Every eighth random attack is a lava circle attack instead. The big jump
 * and circle attacks set inSpecialAttack, which limits rock targets to nodes 1, 2 and 3 until
 * AfterAttack rebuilds the pool.
 */
using UnityEngine;
using System.Collections.Generic;

class LogicMapVolcan_Elevator_RockAttackGroup {
	private LogicMapVolcan_Elevator logicMap;
	private VectorFlash<MetaMapNode> allNodes;
	private int numAtk;
	private bool inSpecialAttack;
	private HashSet<MetaMapNode> busyNodes = new HashSet<MetaMapNode>();

	public LogicMapVolcan_Elevator_RockAttackGroup(LogicMapVolcan_Elevator pLogicMapVolcan_Elevator) {
		logicMap = pLogicMapVolcan_Elevator;
		reset ();
	}

	public void createRandomAttack() {
		// An empty pool skips the attack without counting it.
		if (allNodes.length <= 0) return;
		numAtk++;
		// numAtk counts from 1, so attacks 8, 16, 24 and so on are circle attacks.
		if(numAtk % 8 == 0)
		{
			createCircleAttack();
			return;
		}
		createRockAttack ();
	}

	public void createBigJump()
    {
		new LogicMapVolcan_Elevator_LavaVerticalAttack(logicMap, logicMap.elevatorNode5,logicMap.elevatorNode2, logicMap.fxWater, new Callback(AfterAttack));
		inSpecialAttack = true;
	}

	public void createCircleAttack () {
		new LogicMapVolcan_Elevator_LavaCircleAttack(logicMap,new Callback(AfterAttack));
		inSpecialAttack = true;
	}

	public void createHeadAttack() {
		new LogicMapVolcan_Elevator_LavaHeadAttack(logicMap,logicMap.fxWater,new Callback(AfterAttack));
	}

	void createRockAttack()
    {
		MetaMapNode node;
		// Attacks 1 to 4 aim at nodes 0, 4 or 5; during a special attack only nodes 1, 2 or 3 are
		// used; otherwise any free node can be picked.
		if (numAtk < 5) {
			node = pickDown ();
		} else if (inSpecialAttack) {
			node = pickUp ();
		} else {
			node = allNodes.pickRandom();
		}
		// No free node in the chosen group means no rock this time.
		if(node == null)	return;
		LogicMapVolcan_Elevator_RockAttack rockAtk = new LogicMapVolcan_Elevator_RockAttack(logicMap, node);
		rockAtk.endCallback = new Callback<LogicMapVolcan_Elevator_RockAttack> (onEnd, rockAtk);
		// The node leaves the pool until onEnd returns it.
		allNodes.remove (node);
		busyNodes.Add (node);
	}

	MetaMapNode pickUp()
    {
		// Works on a copy in the shared temp list so allNodes itself is not changed.
		temp = allNodes.slice ();
		temp.remove (logicMap.elevatorNode0);
		temp.remove (logicMap.elevatorNode4);
		temp.remove (logicMap.elevatorNode5);
		if (temp.length <= 0) return null;
		return temp.pickRandom();
	}

	MetaMapNode pickDown()
    {
		temp = allNodes.slice ();
		temp.remove (logicMap.elevatorNode1);
		temp.remove (logicMap.elevatorNode2);
		temp.remove (logicMap.elevatorNode3);
		if (temp.length <= 0) return null;
		return temp.pickRandom();
	}

	private void AfterAttack()
    {
		// Cleared before reset so the rebuilt pool includes nodes 0, 4 and 5 again.
		inSpecialAttack = false;
		// The list is rebuilt without the nodes still held by rocks in flight.
		reset ();
		foreach (MetaMapNode busy in busyNodes) allNodes.remove (busy);
	}

	VectorFlash<MetaMapNode> temp = new VectorFlash<MetaMapNode>();

	void onEnd (LogicMapVolcan_Elevator_RockAttack attack)
    {
		busyNodes.Remove (attack.nodeToAttack);
		// addIfNotIn keeps one entry per node, for example after a public reset has already
		// re-added it.
		allNodes.addIfNotIn(attack.nodeToAttack);
	}

	public void reset()
    {
		allNodes = new VectorFlash<MetaMapNode> ();
		addAccordingToNum ();
	}

	public void destroyAllRemainingRocks()
    {
		logicMap.actor.destroyAndRemoveAllComponent (typeof(LogicMapVolcan_Elevator_RockAttack));
		// Forgetting busy nodes means a later AfterAttack no longer holds them back from the pool.
		busyNodes.Clear ();
		logicMap.actor.destroyAndRemoveAllComponent (typeof(LogicMapVolcan_Elevator_LavaHeadAttack));
		logicMap.actor.destroyAndRemoveAllComponent (typeof(LogicMapVolcan_Elevator_LavaVerticalAttack));
	}

	public void addAccordingToNum () {
		addTop ();
		// While a special attack is running, only nodes 1, 2 and 3 enter the pool.
		if (!inSpecialAttack) addBottom ();
	}

	public void addTop () {
		allNodes.push (logicMap.elevatorNode1);
		allNodes.push (logicMap.elevatorNode2);
		allNodes.push (logicMap.elevatorNode3);
	}

	public void addBottom()
    {
		allNodes.push (logicMap.elevatorNode0);
		allNodes.push (logicMap.elevatorNode4);
		allNodes.push (logicMap.elevatorNode5);
	}
}
