/// <summary>
/// Splits one spawn into two FxLineOfRoundSpikes lines that start at the same point:
/// initWithMetaspawn copies its parameters into a group for each side, places both at its own
/// screen position, and runs the left one at ROTATION_OFFSET plus 180. The spawn itself is
/// destroyed as soon as it starts; the two lines are not destroyed here.
/// </summary>
public class FxLineBowser : Spawn
{
    FxLineOfRoundSpikes left;
    FxLineOfRoundSpikes right;

    public FxLineBowser() : base()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);
    }

    public override void start()
    {
        base.start();
        this.destroy();
    }

    public override void setRandomPos()
    {
        this.px = CameraFlash.mainCamera.getRandomXInBounds(MyMath.randomFromMetaSpawn(this.metaSpawn, 0));
        this.py = CameraFlash.mainCamera.getRandomYInBounds(MyMath.randomFromMetaSpawn(this.metaSpawn, 0));
    }
    public override void onOutroTimeComplete()
    {
        base.onOutroTimeComplete();
        this.destroy();
    }
    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
        this.left = new FxLineOfRoundSpikes();
        this.right = new FxLineOfRoundSpikes();
        this.left.autoStopCreatingOutSideOfCAm = false;
        this.right.autoStopCreatingOutSideOfCAm = false;
        this.left.firstIsVisible = false;
        var leftNum = m.metaParams.getNumber(ModelParamEnum.LEFT_NUM);
        var pos = new Point(this.px, this.py);
        // The position is converted from world to screen coordinates because each group is placed
        // through xRelativeToScreen and yRelativeToScreen.
        pos = CameraFlash.mainCamera.getWorldCoordInScreenOutPut(pos);
        // A LEFT_NUM of zero or less discards the left line right after creating it; the right
        // line is built whatever RIGHT_NUM holds.
        if ((leftNum <= 0))
        {
            this.left.destroy();
        }
        else
        {
            MetaSpawnParamGroup mLeft = new MetaSpawnParamGroup(ModelSpawnEnum.FX_LINE_ROUND_SPIKES);
            mLeft.cloneParams(m.metaParams);
            // Each side gets one more element than its count, e.g. LEFT_NUM 4 gives num 5; the
            // left line also has its first element hidden.
            mLeft.setNumberToParamStr("num", ((int)leftNum + 1));
            mLeft.metaPosition.xUsed = true;
            mLeft.metaPosition.yUsed = true;
            mLeft.metaPosition.xRelativeToScreen.setValueAsNumber(pos.x);
            mLeft.metaPosition.yRelativeToScreen.setValueAsNumber(pos.y);
            var rotL = mLeft.getNumber(ModelParamEnum.ROTATION_OFFSET);
            // Flips the heading and wraps once, e.g. 270 becomes 450 and then 90.
            rotL += 180;
            if ((rotL >= 360))
            {
                rotL = (rotL - 360);
            }
            mLeft.setNumberToParam(ModelParamEnum.ROTATION_OFFSET, rotL);
            this.left.applyParams(mLeft);
        }
        MetaSpawnParamGroup mright = new MetaSpawnParamGroup(ModelSpawnEnum.FX_LINE_ROUND_SPIKES);
        mright.cloneParams(m.metaParams);
        mright.setNumberToParamStr("num", ((int)m.metaParams.getNumber(ModelParamEnum.RIGHT_NUM) + 1));
        mright.metaPosition.xUsed = true;
        mright.metaPosition.yUsed = true;
        mright.metaPosition.xRelativeToScreen.setValueAsNumber(pos.x);
        mright.metaPosition.yRelativeToScreen.setValueAsNumber(pos.y);
        this.right.applyParams(mright);
        this.refresh();
    }
    public override void refresh()
    {
        base.refresh();
    }

    public static FxLineBowser create()
    {
        return new FxLineBowser();
    }
}
