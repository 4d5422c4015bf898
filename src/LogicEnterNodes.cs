/*
 * Keeps the list of node handlers for a map and dispatches node events to them. Each trigger
 * method walks the list by index and calls the matching callback group of every handler whose node
 * is the given node. Several handlers on one node therefore all fire, in the order they were
 * added. Handlers join and leave through the add and remove methods. The reach trigger also copes
 * with a handler that removes itself during its own callback.
 */
using System;

public class LogicEnterNodes
{
    public ActorMapLogic actorGameLogic;
    public VectorFlash<LogicEnterNode> enterNodes = new VectorFlash<LogicEnterNode>();
	public LogicEnterNodes()
	{
	}

    public void removeLogicEnternode(LogicEnterNode logicNode)
    {
        // Removes only the first occurrence; a handler that is not in the list is ignored.
        int id = enterNodes.IndexOf(logicNode);
        if (id != -1)
        {
            enterNodes.splice((int)id, 1);
        }
    }

    public LogicEnterNode addLogicEnternode(LogicEnterNode logicNode)
    {
        // Duplicates are not checked, so the same handler pushed twice fires twice for each event
        // on its node.
        enterNodes.push(logicNode);
        return logicNode;
    }

    /// <summary>
    /// Returns the first handler whose node matches by reference, or null when none does.
    /// </summary>
    LogicEnterNode getLogicFromNode(MetaMapNode node)
    {
        for (int i = 0; i < enterNodes.length; i++)
        {
            LogicEnterNode logic = enterNodes[i];
            if (logic.node == node)
                return logic;
        }
        return null;
    }

    //  ============================
    // ACTION
    // ========================== 
    public void triggerActionNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        // The length is read on every pass, so a handler appended during a callback is also
        // visited in this same loop if its node matches.
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnAction.call();
            }
        }
    }


    //  ============================
    // REACH
    // ========================== 
    public void triggerReachNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnReached.call();
                // If the callback removed this handler, the entries after it shift down one place,
                // and stepping back keeps the next one from being skipped. With handlers [A, B], A
                // removes itself at i = 0, B moves to index 0, i becomes -1, and the loop
                // increment brings it back to 0 for B.
                if (i >= enterNodes.length || enterNodes[i] != t_logic)
                    i--;
            }
        }
    }



    //  ============================
    // EXIT
    // ========================== 
    public void triggerExitNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnExit.call();
            }
        }
    }

    //  ============================
    // LEFT
    // ========================== 
    public void triggerLeftNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnLeft.call();
            }
        }
    }






    //  ============================
    // RIGHT
    // ========================== 
    public void triggerRightNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnRight.call();
            }
        }
    }


    //  ============================
    // Up
    // ========================== 
    public void triggerUpNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnUp.call();
            }
        }
    }

    //  ============================
    // DOWN
    // ========================== 
    public void triggerDownNode(MetaMapNode node)
    {
        LogicEnterNode t_logic;
        for (int i = 0; i < enterNodes.length; i++)
        {
            t_logic = enterNodes[i];
            if (t_logic.isMyNode(node))
            {
                t_logic.callbackOnDown.call();
            }
        }
    }


}
