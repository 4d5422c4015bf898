/// <summary>
/// A parameter type chosen from a list of models, whose default value is the first choice's id, or
/// empty if the list has none.
/// </summary>
public class ModelParamTypeChoice:ModelParamType{
	
	public VectorFlash<ModelBase> arrayOfChoices;
	
	public ModelParamTypeChoice(string pId, VectorFlash<ModelBase> pArrayOfChoices ) : base(pId, getId(pArrayOfChoices)){
		arrayOfChoices = pArrayOfChoices;
	}
	private static string getId(VectorFlash<ModelBase> pArrayOfChoices){
		if (pArrayOfChoices.length <= 0){
			return StringUtils.EMPTY;
		}
		return pArrayOfChoices[0].id;
	}
}
