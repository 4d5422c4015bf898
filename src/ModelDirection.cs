/// <summary>
/// A direction choice whose ANY and empty ids ask for a random pick and whose RIGHT reverses
/// gravity.
/// </summary>
public class ModelDirection : ModelBase
{
	public ModelDirection(string pId) : base(pId) {}

	public bool hasToPickRandom()
	{
		if(id == ModelDirectionEnum.ANY.id) {return true;}
		if(id == ModelDirectionEnum.NULL.id) {return true;}
		return false;
	}

	public float getGravityModifier()
	{
		if(id == ModelDirectionEnum.RIGHT.id) {return -1;}
		return 1;
	}

}
