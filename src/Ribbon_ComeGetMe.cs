/// <summary>
/// Counts the position reports for the checked player and how many of them lie right of the main
/// camera's x position, completing when those are strictly more than half.
/// </summary>
public class Ribbon_ComeGetMe : RibbonBase
{
    private int totalTick;
    private int totalTickOnRight;

    public Ribbon_ComeGetMe(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
        this.totalTick = 0;
        this.totalTickOnRight = 0;
        this.isCompleted = false;
    }

    public override void Clear()
    {
        
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.positionCallback += this.CheckPositionCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.positionCallback -= this.CheckPositionCallback;
    }

    public override void CheckCompletion()
    {
        base.CheckCompletion();
        // Same as right > total - right: ten reports with six on the right completes, five does
        // not, and with no reports 0 < 0 is false.
        this.isCompleted = (this.totalTick - this.totalTickOnRight) < this.totalTickOnRight;
    }

    private void CheckPositionCallback(ModelPlayer pModelPlayer, float px, float py)
    {
        if (!modelPlayerToCheck.isEquals(pModelPlayer)) return;
        this.totalTick += 1;
        if (px > CameraFlash.mainCamera.px)
        {
            this.totalTickOnRight += 1;
        }
    }
}
