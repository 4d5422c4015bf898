/*
 * Shows a ribbon entry. The view is hidden at first, and SetRibbon displays the owned count from
 * the meta stats, the description and the base experience, e.g. "x3 " then the description and
 * "(50xp)".
 */
using UnityEngine;

public class DEPRECATED_ViewRibbonInfo : ViewBase
{
    public ModelRibbon modelRibbon;

    public DEPRECATED_ViewRibbonInfo(Actor pActor, DisplayObject pVisual)
        : base(pActor, pVisual)
    {
        modelRibbon = ModelRibbonEnum.NULL;
        visualMc.visible = false;
        refresh();
    }

    /// <summary>
    /// Makes the view visible for any ribbon passed, including NULL.
    /// </summary>
    public void SetRibbon(ModelRibbon pModelRibbon)
    {
        modelRibbon = pModelRibbon;
        visualMc.visible = true;
        txt_RibbonDesc.text = "x" + MetaGameProgress.instance.metaStats.GetNumRibbon(modelRibbon).ToString() + " " + modelRibbon.getDesc() + " (" + modelRibbon.ribbonExp.ToString() + "xp)";
    }

    public TextField txt_RibbonDesc
    {
        get
        {
            return (TextField)visual.getChildByName("txt_RibbonDesc");
        }
    }

}
