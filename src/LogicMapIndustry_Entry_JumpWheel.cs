/*
 * Sets up the entry map's jump wheel by creating eight JumpWheelNode objects, one for each jump
 * clip inside the wheel's nested mcWheel and childMc clips. Each node gets three integer pairs:
 * the first two pairs span 50 and the third spans 60. Each later jump moves every pair down by
 * 120, and a value that would fall below the range wraps up by 970. For example, the first pair of
 * jump04 is 10–60, so jump05 gets 10−120+970 = 860, giving 860–910.
 */
using System.Collections.Generic;

public class LogicMapIndustry_Entry_JumpWheel : JumpWheel
{
    public LogicMapIndustry_Entry_JumpWheel(LogicMap i_LogicMap, MovieClip i_AnimJumpWheel, MetaMapNode i_EntryNode, MetaMapNode i_NextStepNode, MetaMapNode i_DropNode, JumpWheel.SIDE i_Side) : base(i_LogicMap, i_AnimJumpWheel, i_EntryNode, i_NextStepNode, i_DropNode, i_Side)
    {
        // These lookups read animJumpWheel through the getters below, so the base constructor must
        // already have run, which C# guarantees before this body runs.
        new JumpWheelNode(logicMap, this, jump01, new List<int>() { 370, 420 }, new List<int>() { 620, 670 }, new List<int>() { 910, 970 });
        new JumpWheelNode(logicMap, this, jump02, new List<int>() { 250, 300 }, new List<int>() { 490, 540 }, new List<int>() { 790, 850 });
        new JumpWheelNode(logicMap, this, jump03, new List<int>() { 130, 180 }, new List<int>() { 370, 420 }, new List<int>() { 670, 730 });
        new JumpWheelNode(logicMap, this, jump04, new List<int>() { 10, 60 }, new List<int>() { 250, 300 }, new List<int>() { 540, 600 });
        new JumpWheelNode(logicMap, this, jump05, new List<int>() { 860, 910 }, new List<int>() { 130, 180 }, new List<int>() { 420, 480 });
        new JumpWheelNode(logicMap, this, jump06, new List<int>() { 740, 790 }, new List<int>() { 10, 60 }, new List<int>() { 300, 360 });
        new JumpWheelNode(logicMap, this, jump07, new List<int>() { 620, 670 }, new List<int>() { 860, 910 }, new List<int>() { 180, 240 });
        new JumpWheelNode(logicMap, this, jump08, new List<int>() { 490, 540 }, new List<int>() { 740, 790 }, new List<int>() { 60, 120 });
    }

    /// <summary>
    /// Each access looks the clip up again by name: animJumpWheel, then mcWheel, then childMc. The
    /// cast throws if a child of that name exists but is not a MovieClip.
    /// </summary>
    public MovieClip mcWheel
    {
        get
        {
            return (MovieClip)animJumpWheel.getChildByName("mcWheel");
        }
    }

    public MovieClip childMc
    {
        get
        {
            return (MovieClip)mcWheel.getChildByName("childMc");
        }
    }

    /// <summary>
    /// The jump getters all search childMc, so every jump clip has to be a direct child of childMc.
    /// </summary>
    MovieClip jump01
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump01");
        }
    }

    MovieClip jump02
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump02");
        }
    }

    MovieClip jump03
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump03");
        }
    }

    MovieClip jump04
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump04");
        }
    }

    MovieClip jump05
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump05");
        }
    }

    MovieClip jump06
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump06");
        }
    }

    MovieClip jump07
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump07");
        }
    }

    MovieClip jump08
    {
        get
        {
            return (MovieClip)childMc.getChildByName("jump08");
        }
    }
}
