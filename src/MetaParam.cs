/*
 * Holds one named parameter, with an optional numeric key, around a MetaValue that stores the
 * value and converts it to number, bool or string. encode and decode carry the raw value in a
 * Hashtable under "value", and decode bakes it after loading.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MetaParam {
	public string key;
	public int keyAsInt;
	private Hashtable saveData = new Hashtable();

	[SerializeField]
	public MetaValue metaValue=new MetaValue();

	/// <summary>
	/// Shared result of failed lookups; its empty key is what isNull checks.
	/// </summary>
	public static MetaParam NULL=new MetaParam(string.Empty, string.Empty);

    public MetaParam(ModelParam pModelParam)
    {
		keyAsInt = pModelParam.indexInEnum;
        key = pModelParam.key;
    }

	public MetaParam(string pKey, int pKeyAsInt,  string value)
	{
		keyAsInt = pKeyAsInt;
		key = pKey;
		metaValue.setValueAsString(value);
    }
    public MetaParam(string pKey, string value)
    {
		// -1 marks a parameter known only by its string key, and isEquals never matches such a
		// parameter.
		keyAsInt = -1;
        key = pKey;
        metaValue.setValueAsString(value);
    }
    public virtual Hashtable encode()
    {
        // A new table is built on each call, so tables handed out earlier keep their contents.
        saveData = new Hashtable();
        saveData["value"] = metaValue.value;
        return saveData;
    }

    public virtual void decode(Hashtable loadData)
    {
        if (loadData == null)
        {
            return;
        }
        // Cleared first, so input without a "value" entry leaves an empty value rather than the
        // previous one.
        metaValue.value = string.Empty;
        if (loadData.ContainsKey("value"))
        {
            metaValue.value = loadData["value"].ToString();
        }
        metaValue.bake();
    }

    internal void setValue(string v)
    {
		metaValue.setValueAndBakeIfNeeded (v);
    }

    internal bool isEquals(ModelParam modelParam)
    {
		if(keyAsInt!=-1){
			if (keyAsInt == modelParam.indexInEnum)
			    return true;
		}
        return false;
    }

    public bool isNull()
    {
        if (key == string.Empty)
            return true;
        return false;
    }

    public virtual void RefreshReference()
    {

    }

    internal float getSimpleValueAsNumber()
    {
		return metaValue.getSimpleValueAsNumber ();
    }
	internal bool getSimpleValueAsBool()
	{
		return metaValue.getSimpleValueAsBool ();
	}

    internal string getSimpleValue()
    {
		return metaValue.getSimpleValue ();
    }

	public string simpleValue{
		get{
			return metaValue.getSimpleValue ();
		}
		set{ setValueAsString (value); }

	}

    internal void setValueAsNumber(float value)
    {
		metaValue.setValueAsNumber (value);
    }

    internal void setValueAsBool(bool value)
    {
		metaValue.setValueAsBool (value);
    }
	internal void setValueAsString(string value)
	{
		metaValue.setValueAsString (value);
	}
}
