/*
 * Gives a map node behaviour through delegates instead of a subclass. Each optional action is
 * stored, and the matching override runs it after the base method. An action passed as null is
 * simply skipped. The base constructor has already wired these overrides into the node's callback
 * groups, so the actions fire whenever those groups are called.
 */
using System;


public class LogicEnterNodeGeneric : LogicEnterNode
{
    System.Action actionOnReach;
    System.Action actionOnAction;
    System.Action actionOnExit;
    System.Action actionOnLeft;
    System.Action actionOnRight;
    System.Action actionOnUp;
    System.Action actionOnDown;
        
    public LogicEnterNodeGeneric(MetaMapNode node, System.Action i_Reached = null, System.Action i_Action = null, 
                                    System.Action i_Exit = null, System.Action i_Left = null, System.Action i_Right = null, 
                                        System.Action i_Up = null, System.Action i_Down = null) : base(node)
    {
        actionOnReach = i_Reached;
        actionOnAction = i_Action;
        actionOnExit = i_Exit;
        actionOnLeft = i_Left;
        actionOnRight = i_Right;
        actionOnUp = i_Up;
        actionOnDown = i_Down;
    }

    /// <summary>
    /// The base method always runs first, then the stored action if one was supplied; a null action
    /// leaves only the base behaviour.
    /// </summary>
    override protected void onReached()             { base.onReached(); if (actionOnReach != null) { actionOnReach(); } }
    override protected void onAction()              { base.onAction(); if (actionOnAction != null) { actionOnAction(); } }
    override protected void onExit()                { base.onExit(); if (actionOnExit != null) { actionOnExit(); } }
    override protected void OnLeft()                { base.OnLeft(); if (actionOnLeft != null) { actionOnLeft(); } }
    override protected void OnRight()               { base.OnRight(); if (actionOnRight != null) { actionOnRight(); } }
    override protected void OnUp()                  { base.OnUp(); if (actionOnUp != null) { actionOnUp(); } }
    override protected void OnDown()                { base.OnDown(); if (actionOnDown != null) { actionOnDown(); } }







}
