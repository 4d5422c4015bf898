/*
 * Builds the six jump points of one jump wheel on the first industry map. Each point pairs a named
 * jump clip under childMc with three two-value ranges. The second range starts 240 after the
 * first, and the third starts 290 after the second, wrapping at 960. For example, jump04 starts at
 * 490, then 490+240=730, then 730+290=1020, which wraps to 60.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicMapIndustry_Part1_JumpWheel_01 : JumpWheel {
	public LogicMapIndustry_Part1_JumpWheel_01(LogicMap i_LogicMap, MovieClip i_AnimJumpWheel, MetaMapNode i_EntryNode, MetaMapNode i_NextStepNode, MetaMapNode i_DropNode, JumpWheel.SIDE i_Side)
	: base(i_LogicMap, i_AnimJumpWheel, i_EntryNode, i_NextStepNode, i_DropNode, i_Side){
		 // The created nodes aren't stored; this class keeps no reference to them.
		 new JumpWheelNode (logicMap, this, jump01, new List<int> () {10, 60}, new List<int> () {250, 300}, new List<int> () {540, 600});
		 new JumpWheelNode (logicMap, this, jump02, new List<int> () {130, 180}, new List<int> () {370, 420}, new List<int> () {660, 720});
		 new JumpWheelNode (logicMap, this, jump03, new List<int> () {370, 420}, new List<int> () {610, 660}, new List<int> () {900, 960});
		 new JumpWheelNode (logicMap, this, jump04, new List<int> () {490, 540}, new List<int> () {730, 780}, new List<int> () {60, 120});
		 new JumpWheelNode (logicMap, this, jump05, new List<int> () {730, 780}, new List<int> () {10, 60}, new List<int> () {300, 360});
		 new JumpWheelNode (logicMap, this, jump06, new List<int> () {850, 900}, new List<int> () {130, 180}, new List<int> () {420, 480});
	}

	/// <summary>
	/// Each getter looks the child up on every access. It gives null if the child is missing or is
	/// not a MovieClip.
	/// </summary>
	private MovieClip jump01 {get { return childMc.getChildByName ("jump01") as MovieClip; }}
	private MovieClip jump02 {get { return childMc.getChildByName ("jump02") as MovieClip; }}
	private MovieClip jump03 {get { return childMc.getChildByName ("jump03") as MovieClip; }}
	private MovieClip jump04 {get { return childMc.getChildByName ("jump04") as MovieClip; }}
	private MovieClip jump05 {get { return childMc.getChildByName ("jump05") as MovieClip; }}
	private MovieClip jump06 {get { return childMc.getChildByName ("jump06") as MovieClip; }}
}
