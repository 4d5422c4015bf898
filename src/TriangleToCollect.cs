/*
 * Tutorial collectible triangle. It starts 100 past the right edge of the camera view at the
 * camera's height and, after a timed wait of 3000, eases in to 80 inside that edge. setForEndLevel
 * instead sets it spinning, places it 80 beyond the center of a random screen edge and retargets
 * posToGo to the camera center. Touching it fires callbackOnCollect and then destroys it.
 */
using Assets.Plugins.jalvelix.jalvelixEngine.animation;
using Assets.src.com.jsb.effect;

public class TriangleToCollect : Item
{
    public Callback callbackOnCollect;

    public LogicGoAwayFromActor goAwayFromHero;

    private Point posToGo = new Point();

    public TriangleToCollect()
    {
        this.renderComponent.setAnim(ModelFlashAnimationEnum.FX_TUTORIAL_TRIANGLE_TO_COLLECT_ANIM);
        this.circleColComponent.circleCol.radius = 30f;
        this.px = CameraFlash.mainCamera.boundsFOV.right + 100f;
        this.py = CameraFlash.mainCamera.py;
        this.posToGo.x = CameraFlash.mainCamera.boundsFOV.right - 80f;
        this.posToGo.y = CameraFlash.mainCamera.py;
        CallbackTimerEffect.addWaitCallFctToActor(this, this.showUp, 3000f, true);
        this.refresh();
    }

    public void showUp()
    {
        EffectGotoEaseOut.addToActor(this, this.posToGo.x, this.posToGo.y);
    }

    public void setForEndLevel()
    {
        EffectRotate effectRotate = EffectRotate.addToActor(this);
        effectRotate.xDistance = (float)Utils.pickIntBetween(MathFlash.random(), 300f, 500f);
        effectRotate.yDistance = (float)Utils.pickIntBetween(MathFlash.random(), 200f, 300f);
        effectRotate.rotX = (float)Utils.pickIntBetween(MathFlash.random(), 45f, 90f);
        effectRotate.rotY = (float)Utils.pickIntBetween(MathFlash.random(), 45f, 90f);
        // If this runs before the timer fires, showUp later eases the triangle toward the camera
        // center instead of the right edge.
        this.posToGo.x = CameraFlash.mainCamera.px;
        this.posToGo.y = CameraFlash.mainCamera.py;
        ModelSide modelSide = ModelSideEnum.pickRandomSide(MathFlash.random());
        // The 80 shifts below push the triangle outward from whichever edge it was placed on.
        modelSide.setToCenterOfEdge(this);
        if (modelSide.isEquals(ModelSideEnum.LEFT))
        {
            this.px -= 80f;
        }
        if (modelSide.isEquals(ModelSideEnum.RIGHT))
        {
            this.px += 80f;
        }
        if (modelSide.isEquals(ModelSideEnum.UP))
        {
            this.py -= 80f;
        }
        if (modelSide.isEquals(ModelSideEnum.DOWN))
        {
            this.py += 80f;
        }
    }

    protected override void onCollision()
    {
        if (this.callbackOnCollect != null)
        {
            this.callbackOnCollect.call();
        }
        this.destroy();
    }
}
