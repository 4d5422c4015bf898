/*
 * Drives the three gates on the part 4 map and the left and right lights beside each one, all as
 * frame-driven clips found by name under the actor's animation. The constructor builds nine
 * LogicGotoFrame components and groups them into three parallel lists, so one zero-based index
 * selects a gate together with its two lights. InstantOpen and InstantClose jump straight to a
 * final pose. Open and Close first jump to a start frame and then set a target frame for the clip
 * to move toward. The switch components call InstantOpen with index 1 or 2 when restoring saved
 * progress.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogicMapIndustry_Part4_GateManager : ActorComponent
{
	public LogicMapIndustry_Part4_GateManager(LogicMapIndustry_Part4 i_LogicMapIndustry_Part4)
	{
		this.logicMapIndustry_Part4 = i_LogicMapIndustry_Part4;
		// The anim_* getters read this.actor, so the component is registered on the map actor
		// before any clip is looked up.
		this.logicMapIndustry_Part4.actor.addComponent(this);
		this.Gates = new List<LogicGotoFrame>();
		this.LeftLight = new List<LogicGotoFrame>();
		this.RightLight = new List<LogicGotoFrame>();
		this.logicFrame_Gate1 = new LogicGotoFrame(1, this.anim_Gate1);
		this.logicFrame_Gate1_LightL = new LogicGotoFrame(1, this.anim_Gate1_LightL);
		this.logicFrame_Gate1_LightR = new LogicGotoFrame(1, this.anim_Gate1_LightR);
		this.actor.addComponent(this.logicFrame_Gate1);
		this.actor.addComponent(this.logicFrame_Gate1_LightL);
		this.actor.addComponent(this.logicFrame_Gate1_LightR);
		this.logicFrame_Gate2 = new LogicGotoFrame(1, this.anim_Gate2);
		this.logicFrame_Gate2_LightL = new LogicGotoFrame(1, this.anim_Gate2_LightL);
		this.logicFrame_Gate2_LightR = new LogicGotoFrame(1, this.anim_Gate2_LightR);
		this.actor.addComponent(this.logicFrame_Gate2);
		this.actor.addComponent(this.logicFrame_Gate2_LightL);
		this.actor.addComponent(this.logicFrame_Gate2_LightR);
		this.logicFrame_Gate3 = new LogicGotoFrame(1, this.anim_Gate3);
		this.logicFrame_Gate3_LightL = new LogicGotoFrame(1, this.anim_Gate3_LightL);
		this.logicFrame_Gate3_LightR = new LogicGotoFrame(1, this.anim_Gate3_LightR);
		this.actor.addComponent(this.logicFrame_Gate3);
		this.actor.addComponent(this.logicFrame_Gate3_LightL);
		this.actor.addComponent(this.logicFrame_Gate3_LightR);
		// The three lists must stay in step: index 0 holds gate 1 and its lights, index 1 gate 2,
		// and index 2 gate 3. An index outside 0 to 2 makes the List indexer throw
		// ArgumentOutOfRangeException.
		this.Gates.Add(this.logicFrame_Gate1);
		this.Gates.Add(this.logicFrame_Gate2);
		this.Gates.Add(this.logicFrame_Gate3);
		this.LeftLight.Add(this.logicFrame_Gate1_LightL);
		this.LeftLight.Add(this.logicFrame_Gate2_LightL);
		this.LeftLight.Add(this.logicFrame_Gate3_LightL);
		this.RightLight.Add(this.logicFrame_Gate1_LightR);
		this.RightLight.Add(this.logicFrame_Gate2_LightR);
		this.RightLight.Add(this.logicFrame_Gate3_LightR);
	}

	/// <summary>
	/// Open pose with no animation: the gate goes to frame 74 and both lights to frame 22, the same
	/// end frames that Open moves toward.
	/// </summary>
	public void InstantOpen(int pGate)
	{
		this.Gates[pGate].frame = 74;
		this.Gates[pGate].quickGoto();
		this.LeftLight[pGate].frame = 22;
		this.LeftLight[pGate].quickGoto();
		this.RightLight[pGate].frame = 22;
		this.RightLight[pGate].quickGoto();
	}

	/// <summary>
	/// Closed pose with no animation: the gate goes to frame 1 and the lights to frame 40. Close
	/// instead moves the gate toward frame 146, so the two methods leave the gate clip on different
	/// frames.
	/// </summary>
	public void InstantClose(int pGate)
	{
		this.Gates[pGate].frame = 1;
		this.Gates[pGate].quickGoto();
		this.LeftLight[pGate].frame = 40;
		this.LeftLight[pGate].quickGoto();
		this.RightLight[pGate].frame = 40;
		this.RightLight[pGate].quickGoto();
	}

	/// <summary>
	/// Each clip is first jumped to its start frame with quickGoto and then given a target without
	/// quickGoto. Opening therefore always replays from frame 1 for the gate and frame 11 for the
	/// lights, even if the gate was already open. The sound plays at once.
	/// </summary>
	public void Open(int pGate)
	{
		JukeBox.playSound(ModelSoundEnum.SFX_HEX_TOWER_DOOR_OPEN);
		this.Gates[pGate].frame = 1;
		this.Gates[pGate].quickGoto();
		this.Gates[pGate].frame = 74;
		this.LeftLight[pGate].frame = 11;
		this.LeftLight[pGate].quickGoto();
		this.LeftLight[pGate].frame = 22;
		this.RightLight[pGate].frame = 11;
		this.RightLight[pGate].quickGoto();
		this.RightLight[pGate].frame = 22;
	}

	/// <summary>
	/// Same pattern as Open over the later frames: the gate goes from 74 toward 146 and each light
	/// from 30 toward 40. No sound is played here.
	/// </summary>
	public void Close(int pGate)
	{
		this.Gates[pGate].frame = 74;
		this.Gates[pGate].quickGoto();
		this.Gates[pGate].frame = 146;
		this.LeftLight[pGate].frame = 30;
		this.LeftLight[pGate].quickGoto();
		this.LeftLight[pGate].frame = 40;
		this.RightLight[pGate].frame = 30;
		this.RightLight[pGate].quickGoto();
		this.RightLight[pGate].frame = 40;
	}

	/// <summary>
	/// Each getter looks the child up by name on every read and casts it to MovieClip; they are
	/// read only in the constructor.
	/// </summary>
	private MovieClip anim_Gate1
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate1");
		}
	}

	private MovieClip anim_Gate1_LightL
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate1_LightL");
		}
	}

	private MovieClip anim_Gate1_LightR
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate1_LightR");
		}
	}

	private MovieClip anim_Gate2
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate2");
		}
	}

	private MovieClip anim_Gate2_LightL
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate2_LightL");
		}
	}

	private MovieClip anim_Gate2_LightR
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate2_LightR");
		}
	}

	private MovieClip anim_Gate3
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate3");
		}
	}

	private MovieClip anim_Gate3_LightL
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate3_LightL");
		}
	}

	private MovieClip anim_Gate3_LightR
	{
		get
		{
			return (MovieClip)this.actor.renderComponent.animView.anim.getChildByName("anim_Gate3_LightR");
		}
	}

	private LogicMapIndustry_Part4 logicMapIndustry_Part4;

	private LogicGotoFrame logicFrame_Gate1;

	private LogicGotoFrame logicFrame_Gate1_LightL;

	private LogicGotoFrame logicFrame_Gate1_LightR;

	private LogicGotoFrame logicFrame_Gate2;

	private LogicGotoFrame logicFrame_Gate2_LightL;

	private LogicGotoFrame logicFrame_Gate2_LightR;

	private LogicGotoFrame logicFrame_Gate3;

	private LogicGotoFrame logicFrame_Gate3_LightL;

	private LogicGotoFrame logicFrame_Gate3_LightR;

	private List<LogicGotoFrame> Gates;

	private List<LogicGotoFrame> LeftLight;

	private List<LogicGotoFrame> RightLight;
}
