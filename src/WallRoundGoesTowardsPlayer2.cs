// The game's round-topped wall that slides one way: like the wall that follows a hero, but it slides steadily along its edge the way its direction says.
public class WallRoundGoesTowardsPlayer2 : WallRoundGoesTowardsPlayer
{
    public ModelDirection modelDirection = ModelDirectionEnum.LEFT;

    public WallRoundGoesTowardsPlayer2() : base()
    {
    }

    public override void applyParams(MetaSpawnParamGroup m)
    {
        base.applyParams(m);
        modelDirection = ModelDirectionEnum.getFromId(m.getString(ModelParamEnum.DIRECTION_SELECT));
        if (modelDirection.hasToPickRandom())
        {
            modelDirection = ModelDirectionEnum.pickRandom(MyMath.randomFromMetaSpawn(metaSpawn, 3));
        }
    }

    protected override void slide()
    {
        // Left slides toward smaller x (or y on a side edge), right the other way.
        float move = modelDirection.isEquals(ModelDirectionEnum.RIGHT) ? SLIDE_SPEED : -SLIDE_SPEED;
        if (modelSide.isVertical)
        {
            px += move * GameSpeed.getSpeed();
        }
        else
        {
            py += move * GameSpeed.getSpeed();
        }
        refresh();
    }

    public static WallRoundGoesTowardsPlayer2 createTowardP2()
    {
        return new WallRoundGoesTowardsPlayer2();
    }
}
