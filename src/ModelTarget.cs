/// <summary>
/// Names one targeting mode and reports whether it is the all, by-name or by-type entry of
/// ModelTargetEnum.
/// </summary>
public class ModelTarget : ModelBase
{
	public ModelTarget(string pId)
		: base(pId)
	{
	}

	public bool isAll()
	{
		return base.isEquals(ModelTargetEnum.TARGET_ALL);
	}

	public bool isName()
	{
		return base.isEquals(ModelTargetEnum.TARGET_NAME);
	}

	public bool isType()
	{
		return base.isEquals(ModelTargetEnum.TARGET_CLASS);
	}
}
