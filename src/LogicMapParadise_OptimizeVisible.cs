/// <summary>
/// On each update, sets visibility of three map clips by camera x. The tree-opening and broken-tree
/// clips show only at x ≤ 4000, picked by whether the bridge is broken; the cavern shows at x ≥
/// 5500. At x 4500 none of them shows. Nothing changes while cavernMC is null.
/// </summary>
public class LogicMapParadise_OptimizeVisible : ActorComponent
{
    private LogicMapParadise logicMapParadise;
    public LogicMapParadise_OptimizeVisible(LogicMapParadise pLogicMapParadise)
    {
        logicMapParadise = pLogicMapParadise;
    }

    public override void update()
    {
        base.update();
        if (logicMapParadise.cavernMC == null) return;
        float camPosX = ((Actor)CameraFlash.mainCamera).px;
        logicMapParadise.cavernMC.visible = shouldShowCavern(camPosX);
        logicMapParadise.anim_OpenParadise.visible = shouldShowAnimTreeOpen(camPosX);
        logicMapParadise.animBrokeTree.visible = shouldShowAnimBrokeTree(camPosX);
    }

    private bool shouldShowAnimTreeOpen(float x)
    {
        return x <= 4000 && logicMapParadise.bridge.isBroken() == false;
    }

    private bool shouldShowAnimBrokeTree(float x)
    {
        return x <= 4000 && logicMapParadise.bridge.isBroken() == true;
    }

    private bool shouldShowCavern(float x)
    {
        return x >= 5500;
    }
}
