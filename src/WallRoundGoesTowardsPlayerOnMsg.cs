// The game's round-topped wall moved by message: a sized, turned wall that stays put until the level sends it "move" (or, if told so, until its warning ends), then moves along directionMove.
public class WallRoundGoesTowardsPlayerOnMsg : WallRoundGoesTowardsPlayer
{
    public float directionMove = 0f;
    public bool startMovingAfterWarning = false;
    public bool isMoving = false;

    public WallRoundGoesTowardsPlayerOnMsg() : base()
    {
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        rotationOffset = m.getNumber(ModelParamEnum.ROTATION_OFFSET);
        directionMove = m.getNumber(ModelParamEnum.DIRECTION_MOVE);
        startMovingAfterWarning = m.getBool(ModelParamEnum.START_MOVING_AFTER_WARNING);
        refresh();
    }

    public override void receiveMessage(string str)
    {
        base.receiveMessage(str);
        if (str == "move")
        {
            isMoving = true;
        }
    }

    public override void onWarningTimeComplete()
    {
        base.onWarningTimeComplete();
        if (startMovingAfterWarning)
        {
            isMoving = true;
        }
    }

    protected override void slide()
    {
        if (!isMoving)
        {
            return;
        }
        px += MyMath.myCos(directionMove) * SLIDE_SPEED * GameSpeed.getSpeed();
        py += MyMath.mySin(directionMove) * SLIDE_SPEED * GameSpeed.getSpeed();
        refresh();
    }

    public static new WallRoundGoesTowardsPlayerOnMsg create()
    {
        return new WallRoundGoesTowardsPlayerOnMsg();
    }
}
