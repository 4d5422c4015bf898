/*
 * Runs one piece of junk that scrolls along the industry trail. The constructor attaches its
 * animation under the map's trail clip and adds a disabled constant shake and a collision group.
 * addNodesAccordingToFx then builds this piece's own map nodes at its position. Each move call
 * shifts those nodes and px left together, and update destroys the piece once px drops below minX.
 * Saw contact is tested through the collision group, and a hit gives a stronger shake and a single
 * fade blink. destroy removes the node trail from the map graph, so addNodesAccordingToFx has to
 * run first.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using UnityEngine;
public class FxIndustryJunk : GameEffect
{
    public MetaMapNodeTrail metaMapTrail;
    private float alpha = 1f;
    public LogicMapIndustry_Part2 logicMap;
    public ModelFlashAnimation modelAnim;
    public EffectShakeConstant effectShake;
    public LogicTrashColGroup logicCol;
    private float width;
    internal MetaMapLink lastLink;
    private float minX = 1000f;
    private float maxX = 1900f;

    public FxIndustryJunk(LogicMapIndustry_Part2 pLogicMap, ModelFlashAnimation animId, float x, float y)
    {
        logicMap = pLogicMap;
        modelAnim = animId;
        this.renderComponent = RenderComponent.addToActor(this, logicMap.mcTrailRef, animId);
        this.px = x;
        this.py = y;
        // Replaces the field defaults: the piece is destroyed once px falls below -2500, and
        // lastLink stays enabled while its second node lies left of the trail clip's x plus 820.
        minX = -2500;
        maxX = logicMap.mcTrailRef.x + 820;

        // The shake stays off until startRolling turns it on.
        effectShake = EffectShakeConstant.addToActorConstant(this, 0, 4);
        effectShake.enabled = false;

        // Width comes from the structure model and is used by shouldGetDestroyed as the piece's
        // extent to the right of px.
        width = distAccordingToFx();

        logicCol = new LogicTrashColGroup(this);

        this.addComponent(logicCol);

     
        this.alpha = 1f;
        refresh();
    }

    public override void destroy()
    {
        base.destroy();
        metaMapTrail.removeFromMap(logicMap.metaMapGraph);
    }

    public void addNodesAccordingToFx(int index)
    {
        // visualParent is switched to this piece's animation only while the node trail is created,
        // then switched back to the map's own animation; nodes created by the map later would
        // otherwise attach under this junk.
        logicMap.visualParent = this.renderComponent.animView.anim;

        metaMapTrail = logicMap.createTrailOfNodeWithPrefix("node_");

        logicMap.visualParent = logicMap.actor.renderComponent.animView.anim;

        for (int i = 0; i < metaMapTrail.nodes.length; i++)
        {
            metaMapTrail.nodes[i].name = "nodeFx" + index + "_" + i;
            // Node positions start local to the junk and are moved into map space. Example: a node
            // at x 10, trail clip at 300 and px 50 ends at 360.
            metaMapTrail.nodes[i].x += logicMap.mcTrailRef.x + this.px;
            metaMapTrail.nodes[i].y += logicMap.mcTrailRef.y + this.py;
            metaMapTrail.nodes[i].visual.visible = true;

            

        }

    }
    public override void update()
    {
        base.update();
        checkAlpha();
        checkLastLink();
    }

    private void checkLastLink()
    {
        if (lastLink == null) return;
        // The link turns off as soon as its second node reaches maxX, and turns back on if the
        // node comes back below it.
        lastLink.isEnabled = lastLink.getNode2().x < maxX;
      
    }

    internal void move(float speed)
    {
        for (int i = 0; i < metaMapTrail.nodes.length; i++)
        {
            // Nodes move by the same amount as px, so they stay lined up with the visual.
            metaMapTrail.getAt(i).x -= speed;
        }
        this.px -= speed;
    }

    internal void startRolling()
    {
        effectShake.enabled = true;
        EffectKickBack.addToActor(this, 0f, -15f);
    }

    #region Helpers

    /// <summary>
    /// Each known structure model has a fixed width, and any other model falls back to 200.
    /// </summary>
    public int distAccordingToFx()
    {
        var model = renderComponent.animView.modelAnim;

        if (model.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_0)) return 200;
        if (model.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_1)) return 500;
        if (model.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_2)) return 600;
        if (model.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_3)) return 600;
        if (model.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_4)) return 800;
        if (model.isEquals(ModelFlashAnimationEnum.FX_INDUSTRY_PART2_NODE_STRUCT_LAST)) return 900;

        return 200;
    }
    internal bool checkIfTouchSaw(LogicMapIndustry_Part2_OneSaw saw)
    {
        // A destroyed piece never reports a hit, so it causes no shake or blink.
        if (this.destroyed) return false;
        var result = this.isTouchingSaw(saw);
        if (result)
        {
            // These stronger forces show only once startRolling has enabled the shake.
            effectShake.shakeForceX = 2;
            effectShake.shakeForceY = 18;
            blink();
        }
        return result;
    }

    void checkAlpha()
    {
        if (px < this.minX)
        {
            destroy();
        }
    }

    void blink()
    {
        // While a fade is still attached, further hits add no new fade, so blinks do not stack.
        if (this.getComponent<EffectFadeOut>() != null) return;
        EffectFadeOut.addToActorWithPrct(this, 30, 0xFF2071u, 0.5f);
        renderComponent.animView.anim.alpha = alpha;
    }
    public bool isTouchingSaw(LogicMapIndustry_Part2_OneSaw saw)
    {
        return logicCol.isTouchingSaw(saw);
    }
    public bool shouldGetDestroyed(LogicMapIndustry_Part2_OneSaw saw)
    {
        // True once the saw is past the junk's right edge in map space. Example: trail x 300, px
        // 100 and width 500 mean a saw at x 900 or more.
        return saw.pos.x >= logicMap.mcTrailRef.x + px + width;
    }


    #endregion
}
