/*
 * Sets two progress timelines and a small indicator from a challenge result. When only the first
 * level is completed, the start methods play partway: progress to 60 and the triangle to 129.
 * Otherwise setMeta snaps both to 60 and 130 and sets the small clip to frame 2, and the start
 * methods play them to their last frame. Both start methods do nothing until setMeta has been
 * called.
 */
using UnityEngine;

internal class ViewChallengeProgression : ViewBase
{
    LogicGotoFrame logicProgress;
    LogicGotoFrame logicProgressTriangle;
    MetaBeatPointChallengeResult metaChallengeResult;

    public ViewChallengeProgression (Actor pActor, DisplayObject pVisual) : base (pActor, pVisual)
    {
        progressTriangleUnlockMc.gotoAndStop (1);
        progressMc.gotoAndStop (1);

        logicProgress = new LogicGotoFrame(1, progressMc);
        logicProgressTriangle = new LogicGotoFrame(1, progressTriangleUnlockMc);
        pActor.addComponent (logicProgress);
        pActor.addComponent (logicProgressTriangle);

        progressSmallMc.gotoAndStop (1);
    }

    public void setMeta (MetaBeatPointChallengeResult p)
    {
        metaChallengeResult = p;
        // In the other case, both timelines are pre-placed so the later animations continue from
        // frames 60 and 130 rather than from frame 1.
        if (!metaChallengeResult.isOnlyFirstLvlCompleted()) {
            logicProgress.quickGoto(60);
            logicProgressTriangle.quickGoto(130);
            progressSmallMc.gotoAndStop (2);
        }
    }

    public void startTriangleUnlockAnim ()
    {
        if (metaChallengeResult == null) {
            return;
        }
        if (metaChallengeResult.isOnlyFirstLvlCompleted()) {
            // Stops at 129, one frame before the 130 the other case jumps to.
            logicProgressTriangle.frame = 129;
        } else {
            logicProgressTriangle.setFrameToLast ();
        }
    }

    public void startProgressAnim ()
    {
        if (metaChallengeResult == null) {
            return;
        }
        if (metaChallengeResult.isOnlyFirstLvlCompleted()) {
            logicProgress.frame = 60;
        } else {
            logicProgress.setFrameToLast ();
        }
    }

    public MovieClip progressTriangleUnlockMc {
        get {
            return (MovieClip)visual.getChildByName ("progressTriangleUnlockMc");
        }
    }

    public MovieClip progressMc {
        get {
            return (MovieClip)visual.getChildByName ("progressMc");
        }
    }

    public MovieClip progressSmallMc {
        get {
            return (MovieClip)visual.getChildByName ("progressSmallMc");
        }
    }

}
