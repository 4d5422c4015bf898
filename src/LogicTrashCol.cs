/*
 * Gathers a junk effect's collision markers, which are its children whose names contain colMc, and
 * tests them against a saw by circle distance. The group answers true as soon as any marker
 * touches, and each marker fixes its radius from its horizontal scale when it is built.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using System;

public class LogicTrashColGroup : ActorComponent {

    private VectorFlash<LogicTrashCol> allCol = new VectorFlash<LogicTrashCol>();
    private FxIndustryJunk fxIndustryJunk;

    public LogicTrashColGroup(FxIndustryJunk fxIndustryJunk) {
        this.fxIndustryJunk = fxIndustryJunk;
        checkCol();
    }

    private void checkCol() {
        // Runs once from the constructor, so only children present at that time are collected.
        MovieClip anim = fxIndustryJunk.renderComponent.animView.anim;
        for (int i = 0; i < anim.numChildren; i++) {
            DisplayObject dm = anim.getChildAt(i);
            if (dm.name.IndexOf("colMc") != -1) {
                allCol.push(new LogicTrashCol(fxIndustryJunk, dm));
            }
        }
    }

    internal bool isTouchingSaw(LogicMapIndustry_Part2_OneSaw saw) {
        for (int i = 0; i < allCol.length; i++) {
            if (allCol[i].IsTouchingSaw(saw)) {
                return true;
            }
        }
        return false;
    }
}

public class LogicTrashCol {

    const float SAW_WIDTH = 60;
    private FxIndustryJunk fxIndustryJunk;
    public DisplayObject visual;
    public float totalWidthSquared;
    private DisplayObject child;

    public LogicTrashCol(FxIndustryJunk pFxIndustryJunk, DisplayObject child) {
        visual = child;
        fxIndustryJunk = pFxIndustryJunk;
        // The radius is 60 plus 30 times scaleX and is stored squared: scale 1 gives 90, so 8100.
        totalWidthSquared = SAW_WIDTH + 30 * visual.scaleX;
        totalWidthSquared = totalWidthSquared * totalWidthSquared;
    }

    internal bool IsTouchingSaw(LogicMapIndustry_Part2_OneSaw saw) {
        
        // The marker position is the trail reference plus the junk position plus the marker's own
        // offset.
        float mcX = fxIndustryJunk.logicMap.mcTrailRef.x + fxIndustryJunk.px + visual.x;
        float mcY = fxIndustryJunk.logicMap.mcTrailRef.y + fxIndustryJunk.py + visual.y;
        float distX = saw.pos.x - mcX;
        float distY = saw.pos.y - mcY;
        // Squared distances avoid a square root: a saw 50 and 60 away gives 2500 + 3600 = 6100,
        // which is under 8100 at scale 1, so it touches.
        if ((distX * distX) + (distY * distY) < totalWidthSquared) {
            return true;
        }

        return false;
    }
}
