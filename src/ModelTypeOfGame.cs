/// <summary>
/// Game-mode value whose four predicates each compare this instance, through the base isEquals,
/// against one ModelTypeOfGameEnum constant.
/// </summary>
public class ModelTypeOfGame : ModelBase
{
	public ModelTypeOfGame(string pId) : base(pId)
	{
	}

	public bool isStoryMode()
	{
		return base.isEquals(ModelTypeOfGameEnum.STORY);
	}

	public bool isArcadeMode()
	{
		return base.isEquals(ModelTypeOfGameEnum.ARCADE);
	}

	public bool isPromoEvent()
	{
		return base.isEquals(ModelTypeOfGameEnum.PROMO);
	}

	public bool isOnline()
	{
		return base.isEquals(ModelTypeOfGameEnum.ONLINE);
	}
}
