/*
 * Runs a second looping column of twelve platform rows with the same ring, entry and exit wiring
 * as LogicMapVolcan_Part2_PlatformPath02, plus a way to wind it down. While StopLooping is false,
 * update scrolls and wraps rows in the same way. Once StopLooping is set, rows stop wrapping and
 * each halts for good when it drifts three half-heights from the centre. The boarding window sits
 * at depth y 100 to 300, and a row's upward link is reopened only when it reaches the fall depth.
 * SetEntryPoints must run before update while enabled.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicMapVolcan_Part2_PlatformPath03 : ActorComponent {
	private LogicMapVolcan_Part2_old logicMapVolcan_Part2;
	private MovieClip PlatformPath;
	private MetaMapNodeTrail trail;
	private float speed = 50f;

	public List<PlatformPath_Row> allRows;
	private List<PlatformPath_Row> entryPoints;
	private MetaMapNode entryNode;
	public float rewindDistance;

	private Point tempPoint;
	private float loopHeight;
	/// <summary>
	/// Only read in update, where setting it replaces wrapping with a permanent stop for each row.
	/// </summary>
	public bool StopLooping;

	public LogicMapVolcan_Part2_PlatformPath03(LogicMapVolcan_Part2_old i_LogicMapVolcan_Part2, MovieClip i_PlatformPath) {
		this.logicMapVolcan_Part2 = i_LogicMapVolcan_Part2;
		this.PlatformPath = i_PlatformPath;

		this.allRows = new List<PlatformPath_Row>();
		for (int i = 1; i <= 12; ++i) {
			string rowId = i < 10 ? "0" + i : "" + i;
			MovieClip mc = this.PlatformPath.getChildByName("Row" + rowId) as MovieClip;
			string platformPrefix = "Row" + rowId + "_";
			PlatformPath_Row platformRow = new PlatformPath_Row(i_LogicMapVolcan_Part2, mc, platformPrefix);
			logicMapVolcan_Part2.actor.addComponent(platformRow);
			this.allRows.Add(platformRow);
		}

		this.CreateRowsLink();
		this.enabled = false;
		this.rewindDistance = 0f;
		this.tempPoint = new Point();
		// With a loopHeight of 300, the looping band is global y minus 300 to plus 300 and the
		// stop band is minus 900 to plus 900.
		this.loopHeight = this.PlatformPath.height * 0.5f;


		// Both registrations use the fourth callback slot, the one PlatformPath_Row fills with
		// HeroStopFollowNode.
		logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart4.getAt(1), null, null, ReachedPlatformPath));
		logicMapVolcan_Part2.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Part2.nodePart5.getFirst(), null, null, ReachedExitNode));
		StopLooping = false;
	}

	private void ReachedPlatformPath() {
		// Heading to the first node of nodePart4 keeps the static camera; any other target hands
		// the camera to hero following, and unlike the Part2 path this does not start plantJump.
		if (logicMapVolcan_Part2.logicNavigateInMap.gotoNode != logicMapVolcan_Part2.nodePart4.getFirst()) {
			logicMapVolcan_Part2.logicCamStatic.enabled = false;
			logicMapVolcan_Part2.actorMapLogic.cameraLogic.followHero();
		}
	}

	private void ReachedExitNode() {
		logicMapVolcan_Part2.logicCamStatic.enabled = true;
	}

	/// <summary>
	/// Row i's last node leads up to row i + 1's first node and the last row leads back to row 0,
	/// each link kept as that row's goUpLink.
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
	/// joins entryPoints for the per-frame window scan.
	/// </summary>
	public void SetEntryPoints(MetaMapNode i_EntryNode) {
		this.entryNode = i_EntryNode;

		this.entryPoints = new List<PlatformPath_Row>();
		this.allRows[0].entryNode = this.allRows[0].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[0].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[0].entryNode);
		this.entryPoints.Add(this.allRows[0]);

		this.allRows[4].entryNode = this.allRows[4].lastNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[4].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[4].entryNode);
		this.entryPoints.Add(this.allRows[4]);

		this.allRows[5].entryNode = this.allRows[5].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[5].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[5].entryNode);
		this.entryPoints.Add(this.allRows[5]);

		this.allRows[6].entryNode = this.allRows[6].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[6].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[6].entryNode);
		this.entryPoints.Add(this.allRows[6]);

		this.allRows[10].entryNode = this.allRows[10].lastNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[10].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[10].entryNode);
		this.entryPoints.Add(this.allRows[10]);

		this.allRows[11].entryNode = this.allRows[11].firstNode;
		this.logicMapVolcan_Part2.metaMapGraph.CreateUniDirectionalLink(this.entryNode, this.allRows[11].entryNode, false);
		logicMapVolcan_Part2.AddJumpsToMovingNode(this.entryNode, this.allRows[11].entryNode);
		this.entryPoints.Add(this.allRows[11]);
	}

	/// <summary>
	/// Only rows 1, 2, 3, 7, 8 and 9 get an exitLink and a TrailFall, taken from the last node for
	/// rows 1 and 7 and from the first node otherwise.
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
			// A row with canMove false keeps its clip still, but it still refreshes its nodes and
			// runs the depth checks below.
			if (platformRow.canMove) {
				mc.y += speed * dt;
				tempPoint.x = mc.x;
				tempPoint.y = mc.y;
				tempPoint = mc.localToGlobal(tempPoint);
				if (StopLooping) {
					// Past three half-heights in either direction the row stops; nothing in this
					// class sets canMove back to true, so the stop is final.
					if (platformRow.canMove && (tempPoint.y >= loopHeight * 3 || tempPoint.y <= -loopHeight * 3)) {
						platformRow.canMove = false;
					}
				} else {
					// Passing the bottom lifts the row by 1800 and closes its upward link; passing
					// the top, only after a first wrap, lowers it back and reopens the link.
					if (tempPoint.y >= loopHeight) {
						mc.y -= 1800;
						platformRow.goUpLink.isEnabled = false;
						platformRow.Loop();
					} else if (platformRow.loopedOnce && tempPoint.y <= -loopHeight) {
						mc.y += 1800;
						platformRow.goUpLink.isEnabled = true;
						platformRow.Loop();
					}
				}
			}
			// Runs after any move so the end nodes and a hero standing on them keep up with the
			// clip.
			platformRow.RefreshPosition();

			tempPoint.x = mc.x;
			tempPoint.y = mc.y;
			tempPoint = mc.GetDepthPos(tempPoint, 2);
			// Any depth y of 350 or more counts as falling, the same threshold as
			// PlatformPath02.
			if (tempPoint.y >= 350) {
				platformRow.goUpLink.isEnabled = true;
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

		// Only entry rows at depth y 100 to 300 inclusive can be boarded this frame.
		List<PlatformPath_Row> entryPointsIn = new List<PlatformPath_Row>();
		for (int i = 0; i < entryPoints.Count; ++i) {
			MovieClip mc = entryPoints[i].rowVisual;
			tempPoint.x = mc.x;
			tempPoint.y = mc.y;
			tempPoint = mc.GetDepthPos(tempPoint, 2);
			if (tempPoint.y >= 100 && tempPoint.y <= 300) {
				entryPointsIn.Add(entryPoints[i]);
			}
		}

		// Several candidates resolve to the one with the smallest local y; none leaves the entry
		// node with NULL_NODE as its right neighbour.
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
