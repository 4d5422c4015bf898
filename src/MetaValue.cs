
/// <summary>
/// Wraps a string setting that can be read as a number, a bool or raw text, caching the parsed
/// number and bool at bake time; any value containing random, in any case, is left unbaked so each
/// numeric read re-parses or re-evaluates it.
/// </summary>
[System.Serializable]
public class MetaValue
{
	public const string EMPTY = "";
	const string STR_0 = "0";
	const string STR_1 = "1";
	const string TRUE = "true";
	const string BRACKET_LEFT = "[";
	const string BRACKET_RIGHT = "]";
	const string RANDOM = "random";

	[UnityEngine.SerializeField] bool bakedBool = false;
	[UnityEngine.SerializeField] float bakedNumber = 0;
	public bool canBeBaked = true;
	public string value = string.Empty;
	public MetaValue()
	{}

	internal void bake ()
	{
		if(value == null) 
		{
			value = string.Empty;
		}
		// Cleared first so the two getters below parse the string instead of returning the old
		// cached values.
		canBeBaked = false;
		bakedBool = getSimpleValueAsBool();
		bakedNumber = getSimpleValueAsNumber();
		canBeBaked = getBeBaked();
	}

	bool getBeBaked()
	{
		if(value.ToLower().IndexOf(RANDOM) != -1)
		{
			return false;
		}
		return true;
	}

	public void setValueAsModel(ModelBase model)
	{
		setValueAsString(model.id);
	}

	public string getSimpleValue()
	{
		return value;
	}

	public float getSimpleValueAsNumber()
	{
		if(canBeBaked)
		{
			return bakedNumber;
		}
		if(string.IsNullOrEmpty(value))
		{
			return 0;
		}
		return stringToNumber(value);
	}

	public float stringToNumber(string str)
	{
		if(string.IsNullOrEmpty(str))
		{
			return 0;
		}
		// Text with square brackets reads as 0; anything that is not a plain number goes to
		// formula evaluation.
		if(str.Contains(BRACKET_LEFT) || str.Contains(BRACKET_RIGHT))
		{
			return 0;
		}
		float n = FlashUtils.myParseFloat(str);
		if(!float.IsNaN(n))
		{
			return n;
		}
		n = FlashUtils.getResultOfFormula(str);
		return n;
	}

	public bool getSimpleValueAsBool()
	{
		if(canBeBaked)
		{
			return bakedBool;
		}
		// Only the exact strings 1 and true count as true.
		if(value == STR_1) {return true;}
		if(value == TRUE) {return true;}
		return false;
	}

	internal void setValueAndBakeIfNeeded(string v)
	{
		if(v == value) {return;}
		value = v;
		bake();
	}

	internal void setValueAsString(string v)
	{
		if(v == value) {return;}
		value = v;
		bakedBool = false;
		bakedNumber = 0;
		canBeBaked = true;
		bake();
	}

	public void setValueAsNumber(float n)
	{
		value = n + string.Empty;
		bakedNumber = n;
		canBeBaked = true;
	}

	public void setValueAsBool(bool b)
	{
		value = b ? STR_1 : STR_0;
		bakedBool = b;
		canBeBaked = true;
	}
}
