/*
 * Shows a shadow effect around the hero that darkens as the hero moves along the mountain nodes.
 * Entering mountain node 1 creates the shadow once. Leaving nodes 1 to 4 sets a target alpha from
 * the node being travelled to, and update keeps the shadow on the hero cursor and fades its alpha
 * toward that target. The shadow lasts until destroy.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;

public class LogicMapVolcan_Entry_EndTunnelShadow : ActorComponent
{
    private LogicMapVolcan_Entry logicMapVolcan_Entry;

    private GameEffect darkHole;

    private bool activated;

    private float gotoAlpha;

    /// <summary>
    /// Alpha change per second, since update scales it by Time.deltaTime.
    /// </summary>
    private float fadeSpeed = 0.5f;

    public LogicMapVolcan_Entry_EndTunnelShadow(LogicMapVolcan_Entry i_LogicMapVolcan_Entry)
    {
        logicMapVolcan_Entry = i_LogicMapVolcan_Entry;
        // Only node 1 gets an enter handler; nodes 2 to 4 register just the leave handler.
        logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeMountain.getAt(1), EnterNode1, null, LeaveMountainNode));
        logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeMountain.getAt(2), null, null, LeaveMountainNode));
        logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeMountain.getAt(3), null, null, LeaveMountainNode));
        logicMapVolcan_Entry.logicEnterNodes.addLogicEnternode(new LogicEnterNodeGeneric(logicMapVolcan_Entry.nodeMountain.getAt(4), null, null, LeaveMountainNode));
    }

    public override void destroy()
    {
        base.destroy();
        if (darkHole != null)
        {
            darkHole.destroy();
        }
    }

    public override void update()
    {
        base.update();
        if (darkHole != null)
        {
            Hero heroCursor = logicMapVolcan_Entry.actorMapLogic.heroCursor;
            darkHole.px = heroCursor.px;
            darkHole.py = heroCursor.py;
            float alpha = darkHole.renderComponent.animView.anim.alpha;
            // Moves alpha toward gotoAlpha and clamps at the target so it never overshoots. For
            // example, at fadeSpeed 0.5 and a 0.02 s frame, alpha rises 0.01 per frame, so going
            // from 0 to 0.66 takes 66 frames, about 1.32 s.
            if (alpha > gotoAlpha)
            {
                alpha -= fadeSpeed * Time.deltaTime;
                alpha = Mathf.Clamp(alpha, gotoAlpha, 1f);
            }
            else if (alpha < gotoAlpha)
            {
                alpha += fadeSpeed * Time.deltaTime;
                alpha = Mathf.Clamp(alpha, 0f, gotoAlpha);
            }
            darkHole.renderComponent.animView.anim.alpha = alpha;
        }
    }

    private void EnterNode1()
    {
        if (darkHole == null)
        {
            darkHole = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_VOLCAN_SHADOW, 0f, 0f);
            // Starts fully transparent with a target of 0, so nothing shows until a leave handler
            // raises gotoAlpha.
            darkHole.renderComponent.animView.anim.alpha = 0f;
            darkHole.renderComponent.animView.setScale(1.5f);
            gotoAlpha = 0f;
        }
    }

    /// <summary>
    /// Same creation as EnterNode1, open to callers outside the node handlers; it does nothing
    /// while the shadow already exists.
    /// </summary>
    public void CheckCreateDarkHole()
    {
        if (darkHole == null)
        {
            darkHole = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, ModelFlashAnimationEnum.FX_VOLCAN_SHADOW, 0f, 0f);
            darkHole.renderComponent.animView.anim.alpha = 0f;
            darkHole.renderComponent.animView.setScale(1.5f);
            gotoAlpha = 0f;
        }
    }

    private void LeaveMountainNode()
    {
        // Maps the destination node to darkness: nodes 0 and 1 give 0, node 2 gives 0.33, node 3
        // gives 0.66, and nodes 4 and 5 give full darkness. Any other destination leaves gotoAlpha
        // unchanged.
        MetaMapNode gotoNode = logicMapVolcan_Entry.logicNavigateInMap.gotoNode;
        if (gotoNode == logicMapVolcan_Entry.nodeMountain.getAt(0))
        {
            gotoAlpha = 0f;
        }
        if (gotoNode == logicMapVolcan_Entry.nodeMountain.getAt(1))
        {
            gotoAlpha = 0f;
        }
        if (gotoNode == logicMapVolcan_Entry.nodeMountain.getAt(2))
        {
            gotoAlpha = 0.33f;
        }
        if (gotoNode == logicMapVolcan_Entry.nodeMountain.getAt(3))
        {
            gotoAlpha = 0.66f;
        }
        if (gotoNode == logicMapVolcan_Entry.nodeMountain.getAt(4))
        {
            gotoAlpha = 1f;
        }
        if (gotoNode == logicMapVolcan_Entry.nodeMountain.getAt(5))
        {
            gotoAlpha = 1f;
        }
    }
}
