/// <summary>
/// Names a parameter value type with a default text; isNumber and isBool test equality against the
/// NUMBER_VALUE and BOOL_VALUE entries.
/// </summary>
public class ModelParamType:ModelBase
{
   public string defaultValue = string.Empty;

	public ModelParamType(string pId, string pDefaultValue) : base(pId)
	{
      defaultValue = pDefaultValue;
	}

	internal bool isNumber()
	{
		if(isEquals(ModelParamTypeEnum.NUMBER_VALUE)) {return true;}
		return false;
	}

	internal bool isBool()
	{
		if(isEquals(ModelParamTypeEnum.BOOL_VALUE)) {return true;}
		return false;
	}
}
