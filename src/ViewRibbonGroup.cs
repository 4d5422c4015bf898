/*
 * Builds the ribbon views from named clips in the visual, six in all. Ribbons 1 to 5 go in order.
 * With a challenge ribbon, that ribbon is inserted in front and Ribbon6 is not used; otherwise
 * Ribbon6 goes last. Example: with a challenge the list is Challenge, 1, 2, 3, 4, 5; without one
 * it is 1 to 6.
 */
using System.Collections.Generic;

public class ViewRibbonGroup : ViewBase
{
    public MovieClip mcRibbonChallenge
    {
        get
        {
            return (MovieClip)visual.getChildByName("RibbonChallenge");
        }
    }

    public MovieClip mcRibbon1
    {
        get
        {
            return (MovieClip)visual.getChildByName("Ribbon1");
        }
    }

    public MovieClip mcRibbon2
    {
        get
        {
            return (MovieClip)visual.getChildByName("Ribbon2");
        }
    }

    public MovieClip mcRibbon3
    {
        get
        {
            return (MovieClip)visual.getChildByName("Ribbon3");
        }
    }

    public MovieClip mcRibbon4
    {
        get
        {
            return (MovieClip)visual.getChildByName("Ribbon4");
        }
    }

    public MovieClip mcRibbon5
    {
        get
        {
            return (MovieClip)visual.getChildByName("Ribbon5");
        }
    }

    public MovieClip mcRibbon6
    {
        get
        {
            return (MovieClip)visual.getChildByName("Ribbon6");
        }
    }


    /// <summary>
    /// Filled by the constructor; index 0 holds the challenge ribbon when one was requested.
    /// </summary>
    public List<DEPRECATED_ViewRibbon> allRibbons;

    public ViewRibbonGroup(Actor pActor, DisplayObject pVisual, ActorChallengeLevelLogic pChallengeLevelLogic, bool pHasChallengeRibbon) : base(pActor, pVisual)
    {
        allRibbons = new List<DEPRECATED_ViewRibbon>();
        allRibbons.Add(new DEPRECATED_ViewRibbon(pActor, mcRibbon1, pChallengeLevelLogic));
        allRibbons.Add(new DEPRECATED_ViewRibbon(pActor, mcRibbon2, pChallengeLevelLogic));
        allRibbons.Add(new DEPRECATED_ViewRibbon(pActor, mcRibbon3, pChallengeLevelLogic));
        allRibbons.Add(new DEPRECATED_ViewRibbon(pActor, mcRibbon4, pChallengeLevelLogic));
        allRibbons.Add(new DEPRECATED_ViewRibbon(pActor, mcRibbon5, pChallengeLevelLogic));

        if (pHasChallengeRibbon)
            allRibbons.Insert(0, new DEPRECATED_ViewRibbon(pActor, mcRibbonChallenge, pChallengeLevelLogic));
        else
            allRibbons.Add(new DEPRECATED_ViewRibbon(pActor, mcRibbon6, pChallengeLevelLogic));
    }
}
