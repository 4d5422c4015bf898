/*
 * Drives a looping column of twelve moving platform rows in the map graph. The constructor builds
 * one PlatformPath_Row per child clip Row01 to Row12. It chains the rows into a ring of upward
 * links and registers camera callbacks on fixed nodes of the surrounding map. SetEntryPoints and
 * SetExitPoints then connect chosen rows to an outside entry node and exit node. Once enabled,
 * update scrolls every row down, wraps rows that leave the half-height band, toggles their links
 * by depth, and points the entry node's right neighbour at the entry row inside the boarding
 * window; SetEntryPoints must run before that, since update reads entryPoints and entryNode.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicMapVolcan_Part2_PlatformPath02 : ActorComponent {
	private LogicMapVolcan_Part2_old logicMapVolcan_Part2;
	private MovieClip PlatformPath;
	private MetaMapNodeTrail trail;
	/// <summary>
	/// Scroll rate in units per second; update multiplies it by the frame time, so at 60 frames per
	/// second each row moves about 0.83 units a frame.
	/// </summary>
	private float speed = 50f;

	public List<PlatformPath_Row> allRows;
	private List<PlatformPath_Row> entryPoints;
	private MetaMapNode entryNode;
	/// <summary>
	/// Grows by the scrolled distance each enabled frame while below 1300; the check comes before
	/// the add, so the final value can pass 1300 by up to one frame's step.
	/// </summary>
	public float rewindDistance;

	private Point tempPoint;
	/// <summary>
	/// Half the clip height; a row whose global y leaves the band from minus to plus this value is
	/// wrapped in update.
	/// </summary>
	private float loopHeight;

	public LogicMapVolcan_Part2_PlatformPath02(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlatformPath) {
		this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
		this.PlatformPath = i_PlatformPath;

		this.allRows = new List<PlatformPath_Row>();
		// Names are padded to two digits, so i = 3 looks up Row03 with prefix Row03_ and i = 12
		// looks up Row12; allRows keeps that order, which the index-based entry and exit setup
		// relies on.
		for (int i = 1; i <= 12; ++i) {
			string rowNumber = i < 10 ? "0" + i : "" + i;
			MovieClip mc = this.PlatformPath.getChildByName("Row" + rowNumber) as MovieClip;
			string platformPrefix = "Row" + rowNumber + "_";
			PlatformPath_Row platformRow = new PlatformPath_Row(i_LogicMapVolcan_Part2, mc, platformPrefix);
			logicMapVolcan_Part2.actor.addComponent(platformRow);
			this.allRows.Add(platformRow);
		}

		this.CreateRowsLink();
		this.enabled = false;
		this.rewindDistance = 0f;
		this.tempPoint = new Point();
		this.loopHeight = this.PlatformPath.height * 0.5f;

		// The fourth callback slot is the one PlatformPath_Row fills with HeroStopFollowNode; here
		// it runs ExitEntryNode for the node at index 4 of nodePart2, while the exit node's second
		// slot restores the static camera.
		logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart2.getAt(4), null, null, ExitEntryNode));
		logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart3.getFirst(), ReachedExitNode));
	}

	private void ExitEntryNode() {
		// When the hero is heading to index 3 of nodePart2, the static camera stays on; any other
		// target switches the camera to follow the hero and starts plantJump from that target.
		if (logicMapVolcan_Part2.logicNavigateInMap.gotoNode != logicMapVolcan_Part2.nodePart2.getAt(3)) {
			logicMapVolcan_Part2.logicCamStatic.enabled = false;
			logicMapVolcan_Part2.actorMapLogic.cameraLogic.followHero();
			logicMapVolcan_Part2.plantJump.InitFirstNode(logicMapVolcan_Part2.logicNavigateInMap.gotoNode);
		}
	}

	private void ReachedExitNode()
	{
		logicMapVolcan_Part2.logicCamStatic.enabled = true;
	}

	/// <summary>
	/// Links each row's last node to the next row's first node, and the twelfth row back to the
	/// first, so going up from any row cycles through all twelve; each link is stored as the row's
	/// goUpLink for update to toggle.
	/// </summary>
	private void CreateRowsLink() {
		for (int i = 0; i < this.allRows.Count - 1; ++i) {
			this.allRows[i].goUpLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.allRows[i].lastNode, this.allRows[i + 1].firstNode, false);
			this.allRows[i].lastNode.up = this.allRows[i + 1].firstNode;
			logicMapVolcan_Part2.addSpringToMovingNode(this.allRows[i].lastNode, this.allRows[i + 1].firstNode);
		}
		this.allRows[this.allRows.Count - 1].goUpLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.allRows[this.allRows.Count - 1].lastNode, this.allRows[0].firstNode, false);
		this.allRows[this.allRows.Count - 1].lastNode.up = this.allRows[0].firstNode;
		logicMapVolcan_Part2.addSpringToMovingNode(this.allRows[this.allRows.Count - 1].lastNode, this.allRows[0].firstNode);
	}

	public override void destroy() {
		base.destroy();
		for (int i = 0; i < this.allRows.Count; ++i) {
			this.allRows[i].destroyAndRemoveFromActor();
		}
	}

	/// <summary>
	/// Rows 0, 5, 6 and 11 are boarded at their first node and rows 4 and 10 at their last; each
	/// gets a link and jumps from the entry node and joins entryPoints, which update scans each
	/// frame.
	/// </summary>
	public void SetEntryPoints(MetaMapNode i_EntryNode) {
		this.entryNode = i_EntryNode;

		this.entryPoints = new List<PlatformPath_Row>();
		this.allRows[0].entryNode = this.allRows[0].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[0].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[0].entryNode);
		entryPoints.Add(this.allRows[0]);

		this.allRows[4].entryNode = this.allRows[4].lastNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[4].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[4].entryNode);
		entryPoints.Add(this.allRows[4]);

		this.allRows[5].entryNode = this.allRows[5].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[5].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[5].entryNode);
		entryPoints.Add(this.allRows[5]);

		this.allRows[6].entryNode = this.allRows[6].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[6].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[6].entryNode);
		entryPoints.Add(this.allRows[6]);

		this.allRows[10].entryNode = this.allRows[10].lastNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[10].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[10].entryNode);
		entryPoints.Add(this.allRows[10]);

		this.allRows[11].entryNode = this.allRows[11].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[11].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[11].entryNode);
		entryPoints.Add(this.allRows[11]);
	}

	/// <summary>
	/// Rows 1, 2, 3, 7, 8 and 9 get a link to the exit node, from the last node for rows 1 and 7
	/// and from the first node otherwise; only these rows get an exitLink and a TrailFall, so the
	/// other rows keep a null exitLink that update skips.
	/// </summary>
	public void SetExitPoints(MetaMapNode i_ExitNode) {
		PlatformPath_Row row1 = this.allRows[1];
		row1.exitLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(row1.lastNode, i_ExitNode, false);
		logicMapVolcan_Part2.addJumps(row1.lastNode, i_ExitNode);
		row1.lastNode.right = i_ExitNode;
		row1.SetExitLink();

		PlatformPath_Row row2 = this.allRows[2];
		row2.exitLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(row2.firstNode, i_ExitNode, false);
		logicMapVolcan_Part2.addJumps(row2.firstNode, i_ExitNode);
		row2.firstNode.right = i_ExitNode;
		row2.SetExitLink();

		PlatformPath_Row row3 = this.allRows[3];
		row3.exitLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(row3.firstNode, i_ExitNode, false);
		logicMapVolcan_Part2.addJumps(row3.firstNode, i_ExitNode);
		row3.firstNode.right = i_ExitNode;
		row3.SetExitLink();

		PlatformPath_Row row7 = this.allRows[7];
		row7.exitLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(row7.lastNode, i_ExitNode, false);
		logicMapVolcan_Part2.addJumps(row7.lastNode, i_ExitNode);
		row7.lastNode.right = i_ExitNode;
		row7.SetExitLink();

		PlatformPath_Row row8 = this.allRows[8];
		row8.exitLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(row8.firstNode, i_ExitNode, false);
		logicMapVolcan_Part2.addJumps(row8.firstNode, i_ExitNode);
		row8.firstNode.right = i_ExitNode;
		row8.SetExitLink();

		PlatformPath_Row row9 = this.allRows[9];
		row9.exitLink = this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(row9.firstNode, i_ExitNode, false);
		logicMapVolcan_Part2.addJumps(row9.firstNode, i_ExitNode);
		row9.firstNode.right = i_ExitNode;
		row9.SetExitLink();
	}

	public override void update() {
		base.update();
		if (!enabled) {
			return;
		}
		float dt = Time.deltaTime;
		for (int i = 0; i < this.allRows.Count; ++i) {
			PlatformPath_Row platformRow = this.allRows[i];
			MovieClip mc = platformRow.rowVisual;

			mc.y += speed * dt;
			tempPoint.x = mc.x;
			tempPoint.y = mc.y;
			tempPoint = mc.localToGlobal(tempPoint);
			// Passing the bottom of the band lifts the row by 1800 and closes its upward link
			// until its depth y is 0 or more again; passing the top, allowed only after a first
			// wrap, undoes the lift and reopens the link.
			if (tempPoint.y >= loopHeight) {
				mc.y -= 1800;
				platformRow.goUpLink.isEnabled = false;
				platformRow.Loop();
			} else if (platformRow.loopedOnce && tempPoint.y <= -loopHeight) {
				mc.y += 1800;
				platformRow.goUpLink.isEnabled = true;
				platformRow.Loop();
			}
			// Runs after any wrap so the end nodes, and a hero standing on them, follow the row's
			// new position in the same frame.
			platformRow.RefreshPosition();

			tempPoint.x = mc.x;
			tempPoint.y = mc.y;
			tempPoint = mc.GetDepthPos(tempPoint, 2);
			if (tempPoint.y >= 0) {
				platformRow.goUpLink.isEnabled = true;
			}
			// From depth y 350 the row plays its fall trail and its exit link is closed; below
			// that the link, if the row has one, is reopened every frame.
			if (tempPoint.y >= 350) {
				platformRow.Fall();
				if (platformRow.exitLink != null) {
					platformRow.exitLink.isEnabled = false;
				}
			} else if (platformRow.exitLink != null) {
				platformRow.exitLink.isEnabled = true;
			}
		}

		if (this.rewindDistance < 1300f) {
			this.rewindDistance += speed * dt;
		}

		// The boarding window is depth y 1400 to 1600 inclusive; with several rows inside, the one
		// with the smallest local y wins, and with none the entry node's right neighbour becomes
		// NULL_NODE.
		List<PlatformPath_Row> entryPointsIn = new List<PlatformPath_Row>();
		for (int i = 0; i < entryPoints.Count; ++i) {
			MovieClip mc = entryPoints[i].rowVisual;
			tempPoint.x = mc.x;
			tempPoint.y = mc.y;
			tempPoint = mc.GetDepthPos(tempPoint, 2);
			if (tempPoint.y >= 1400 && tempPoint.y <= 1600) {
				entryPointsIn.Add(entryPoints[i]);
			}
		}

		if (entryPointsIn.Count > 0) {
			if (entryPointsIn.Count > 1) {
				PlatformPath_Row entryRow = entryPointsIn[0];
				for (int i = 1; i < entryPointsIn.Count; i++) {
					PlatformPath_Row otherRow = entryPointsIn[i];
					if (otherRow.rowVisual.y < entryRow.rowVisual.y) {
						entryRow = otherRow;
					}
				}
				this.entryNode.right = entryRow.entryNode;
			} else {
				this.entryNode.right = entryPointsIn[0].entryNode;
			}
		} else {
			this.entryNode.right = MetaMapNode.NULL_NODE;
		}
	}

	public void HeroStopFollowing() {
		for (int i = 0; i < this.allRows.Count; ++i) {
			this.allRows[i].HeroStopFollowNode();
		}
	}
}
