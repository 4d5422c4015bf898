/// <summary>
/// Describes one kind of spawn parameter (its id, its position in ModelParamEnum, its value type
/// and a default) and creates and resets MetaParam values from it.
/// </summary>
public class ModelParam : ModelBase
{
	public int indexInEnum = -1;
	public string key = string.Empty;
	public ModelParamType modelParamType;

	public MetaValue defaultValue = new MetaValue();

	public ModelParam(string pId, int pIndexInEnum, ModelParamType pModelParamType) : base(pId)
	{
		key = pId;
		indexInEnum = pIndexInEnum;
		modelParamType = pModelParamType;
	}

	public virtual MetaParam createMeta()
	{
		if(isNull) {return null;}
		return new MetaParam(this);
	}

	public virtual void setValueToDefault(MetaParam metaParam)
	{
		// The param type picks the setter; string and enum types copy the default's raw text, so
		// expressions pass through unevaluated.
		if(modelParamType.isNumber())
		{
			metaParam.setValueAsNumber(defaultValue.getSimpleValueAsNumber());
		}
		else if(modelParamType.isBool())
		{
			metaParam.setValueAsBool(defaultValue.getSimpleValueAsBool());
		}
		else //also for enum
		{
			metaParam.setValueAsString(defaultValue.getSimpleValue());
		}
	}

	public ModelParam cloneWithDefaultValue(string defaultValue)
	{
		// Keeps the id and index, giving a variant with another default for the same parameter.
		ModelParam res = new ModelParam(this.id, this.indexInEnum, this.modelParamType);
		res.defaultValue.setValueAndBakeIfNeeded(defaultValue);
		return res;
	}

	public static ModelParam createWithDefaultValue(string id,int pIndexInEnum, ModelParamType pModelParamType, string pDefaultValue)
	{
		ModelParam res = new ModelParam(id, pIndexInEnum, pModelParamType);
		res.defaultValue.setValueAndBakeIfNeeded(pDefaultValue);
		return res;
	}
}
