/*
 * Shows one ribbon line. It stays hidden until ShowRibbon is called with a non-NULL modelRibbon,
 * then it displays the ribbon and returns its experience. The value is doubled when the ribbon
 * matches the challenge's own ribbon, e.g. a matching 50xp ribbon shows "100xp - " followed by its
 * description.
 */
using UnityEngine;

public class DEPRECATED_ViewRibbon : ViewBase
{
    public ModelRibbon modelRibbon;
    ActorChallengeLevelLogic actorChallengeLevelLogic;

    public DEPRECATED_ViewRibbon(Actor pActor, DisplayObject pVisual, ActorChallengeLevelLogic pChallengeLevelLogic)
        : base(pActor, pVisual)
    {
        modelRibbon = ModelRibbonEnum.NULL;
        actorChallengeLevelLogic = pChallengeLevelLogic;
        visualMc.visible = false;
        refresh();
    }

    /// <summary>
    /// For the NULL ribbon it returns 0 and leaves the view hidden.
    /// </summary>
    public uint ShowRibbon()
    {
        uint calculatedRibbonExp = 0;

        if (!modelRibbon.isEquals(ModelRibbonEnum.NULL))
        {
            visualMc.visible = true;
            if (modelRibbon.isEquals(actorChallengeLevelLogic.challengeRibbon))
            {
                calculatedRibbonExp = modelRibbon.ribbonExp * 2;
            }
            else
            {
                calculatedRibbonExp = modelRibbon.ribbonExp;
            }
            txt_RibbonDesc.text = calculatedRibbonExp.ToString() + "xp" + " - " + modelRibbon.getDesc();
        }

        return calculatedRibbonExp;
    }

    public TextField txt_RibbonDesc
    {
        get
        {
            return (TextField)visual.getChildByName("txt_RibbonDesc");
        }
    }

}
