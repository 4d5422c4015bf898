/*
 * Fills a ribbon list panel: it writes the total number of unlocked ribbons and wraps each of the
 * 18 RibbonInfo slot clips in a DEPRECATED_ViewRibbonInfo.
 */
using UnityEngine ;

public class RibbonDescriptionView : ViewBase
{
    protected Actor ribbonActor;
    public RibbonDescriptionView(Actor pActor, DisplayObject pVisual) : base(pActor, pVisual)
    {
        ribbonActor = pActor;
        txt_TotalRibbon.text = MetaGameProgress.instance.metaStats.numRibbonUnlocked.value.ToString() ;
        InitAllRibbons() ;
    }

    void InitAllRibbons()
    {
        for (int i = 1; i <= 18 ; i++)
        {
            MovieClip mc = (MovieClip) visual.getChildByName("RibbonInfo" + i);
            DEPRECATED_ViewRibbonInfo ribbonView = new DEPRECATED_ViewRibbonInfo(ribbonActor, mc) ;
            // Slot i shows entry i - 1. Slots past the end of ModelRibbonEnum.ALL get a view but
            // no ribbon, so with 12 ribbons, slots 13 to 18 stay unset.
            if (ModelRibbonEnum.ALL.length >= i)
            {
                ribbonView.SetRibbon(ModelRibbonEnum.ALL[i - 1]) ;
            }
        }
    }
    public TextField txt_TotalRibbon
    {
        get { return (TextField) visual.getChildByName("txt_TotalRibbon"); }
    }
}
