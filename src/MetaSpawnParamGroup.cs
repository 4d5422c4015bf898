/*
 * Holds a spawn's parameter values, one MetaParam per parameter of its ModelSpawn, each created by
 * the model and set to its default. The timeline and position parameters are also cached in typed
 * fields. Lookups go either by ModelParam, matching the numeric key, or by string key, and return
 * MetaParam.NULL when nothing matches. decode always rebuilds the defaults for the given model
 * before overlaying saved values, so saved keys the model no longer has are ignored.
 * RefreshReferences restores the non-serialized model from its stored enum index and re-links the
 * cached typed parameters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

[System.Serializable]
public class MetaSpawnParamGroup
{
	[NonSerialized]
    public ModelSpawn modelSpawn;
    [NonSerialized]
    public Hashtable saveData = new Hashtable();

	[SerializeField]
	private int modelSpawnId;

    public List<MetaParam> metaParams = new List<MetaParam>();
    public MetaSpawnParamPosition metaPosition;

	[SerializeField]
	private MetaSpawnTimeline metaTimeline;

    public MetaSpawnParamGroup(ModelSpawn pModelSpawn)
    {
        this.modelSpawn = pModelSpawn;
		modelSpawnId=modelSpawn.indexInEnum;
        if (modelSpawn == null)
        {
            Debug.LogError("No ModelSpawn found");
        }

        initMetaParams();
    }


    private void initMetaParams()
    {
        this.metaParams = new List<MetaParam>();
        for (int i = 0; i < modelSpawn.modelParams.length; i++)
        {
            ModelParam modelParam = modelSpawn.modelParams[i];
            MetaParam metaParam = modelParam.createMeta();
            modelParam.setValueToDefault(metaParam);
            this.metaParams.Add(metaParam);
        }
        // These as casts give null when the model lacks the parameter or built a different type;
        // setX, setY and RefreshReferences check for null.
        metaPosition = this.getMetaParam(ModelParamEnum.POSITION) as MetaSpawnParamPosition;
        metaTimeline = this.getMetaParam(ModelParamEnum.TIMELINE) as MetaSpawnTimeline;
    }

    public void RefreshReferences()
    {
		if (modelSpawnId != -1) {
			modelSpawn=ModelSpawnEnum.getFromIndex (modelSpawnId);
		}
        for (int i = 0; i < metaParams.Count; i++)
        {
            // Puts the typed timeline and position objects back into their list slots, so the list
            // and the fields share the same objects and an edit through either is seen by both.
            if (metaParams[i].isEquals(ModelParamEnum.TIMELINE))
            {
                metaParams[i] = metaTimeline;
            }
            else if (metaParams[i].isEquals(ModelParamEnum.POSITION))
            {
                metaParams[i] = metaPosition;
            }
        }
        if (metaPosition != null)
        {
            metaPosition.RefreshReference();
        }
        if (metaTimeline != null)
        {
            metaTimeline.RefreshReference();
        }
    }

    public void cloneParams(MetaSpawnParamGroup m)
    {
        // Copies m's values by encoding m and decoding the result under this group's own model.
        this.decode(modelSpawn, m.encode());
    }

    public Hashtable encode()
    {
        // Keys are the parameters' string keys, and each value is that parameter's own encoded
        // table.
        saveData = new Hashtable();
        for (int i = 0; i < this.metaParams.Count; i++)
        {
            MetaParam metaParam = metaParams[i];
            saveData[metaParam.key] = metaParam.encode();
        }
        return saveData;
    }
    public void decode(ModelSpawn pModelSpawn, Hashtable obj)
    {
        this.modelSpawn = pModelSpawn;
		modelSpawnId = modelSpawn.indexInEnum;
        initMetaParams();
        if (obj == null)
        {
            return;
        }

        for (int i = 0; i < this.metaParams.Count; i++)
        {
            MetaParam metaParam = metaParams[i];
            // Handles three cases: a nested table is decoded into the parameter, an absent key
            // only logs and keeps the default, and any other value is set as a plain string.
            Hashtable obj2 = obj[metaParam.key] as Hashtable;
            if (obj2 != null)
            {
                metaParam.decode((Hashtable)obj[metaParam.key]);
            }
            else if (obj.ContainsKey(metaParam.key) == false)
            {
                Debug.Log("WARNING modelParam is null/" + modelSpawn.id + "/" + metaParam.key);
            }
            else
            {
                metaParam.setValue(obj[metaParam.key].ToString());
            }
        }
    }

    // ------------------- get/set param by key -------------------
    public MetaSpawnTimeline getTimeline()
    {
        // Re-fetched when the cached field is null; it is still null if the model has no timeline.
        if (metaTimeline == null)
        {
            metaTimeline = getMetaParam(ModelParamEnum.TIMELINE) as MetaSpawnTimeline;
        }
        return metaTimeline;
    }
    
    public float getNumber(ModelParam modelParam)
    {
        // A getter for a parameter this group lacks reads the shared MetaParam.NULL instead of
        // throwing.
        MetaParam metaParam = getMetaParam(modelParam);
        return metaParam.getSimpleValueAsNumber();
    }
    public string getString(ModelParam modelParam)
    {
        MetaParam metaParam = getMetaParam(modelParam);
        return metaParam.getSimpleValue();
    }
    
    public string getStringStr(string key)
    {
        MetaParam metaParam = getMetaParamStr(key);
        return metaParam.getSimpleValue();
    }

    public bool getBool(ModelParam modelParam)
    {
        MetaParam metaParam = getMetaParam(modelParam);
        return metaParam.getSimpleValueAsBool();
    }

	public MetaParam getMetaParam(ModelParam modelParam){
		for (int i = 0; i < this.metaParams.Count; i++) {
			MetaParam metaParam = metaParams[i];
			if (metaParam.isEquals(modelParam)) {
				return metaParam;
			}
		}
		return MetaParam.NULL;
	}

	public ModelBackGround getBackGround(){
		MetaParam metaParam=getMetaParam (ModelParamEnum.BACKGROUND_CHOICE);
		string id = metaParam.getSimpleValue ();
		// myParseInt returning int.MinValue marks a non-numeric value, which is then looked up as
		// an id; a number such as "3" is used as enum index 3.
		int index = FlashUtils.myParseInt (id);

		if (index == int.MinValue) {
			return ModelBackGroundEnum.getFromId(id);
		}
		return ModelBackGroundEnum.getFromIndex (FlashUtils.myParseInt (id)); 
	}

	public ModelSide getSide(){
		MetaParam metaParam=getMetaParam (ModelParamEnum.SIDE_CHOICE);
		string id = metaParam.getSimpleValue ();
		return ModelSideEnum.getFromId (id);
	}

	public void setSide(ModelSide value){
		setModelToParam(ModelParamEnum.SIDE_CHOICE, value);
	}
	public void setModelToParam(ModelParam modelParam, ModelBase value)
	{
		MetaParam metaParam=getMetaParam (modelParam);
		// A model is stored as its id string.
		metaParam.setValue(value.id);
	}
	public void setNumberToParam(ModelParam modelParam, float value){
		MetaParam metaParam=getMetaParam (modelParam);
		metaParam.setValueAsNumber (value);
	}
	public void setNumberToParamStr(string paramStr, int  value)
	{
		MetaParam metaParam = getMetaParamStr(paramStr);
		metaParam.setValueAsNumber(value);
	}
    public float getNumberStr(string param)
    {
        MetaParam metaParam =getMetaParamStr(param);
        return metaParam.getSimpleValueAsNumber();
    }

	public bool getBoolStr(string str){
		MetaParam metaParam = getMetaParamStr (str);
        return metaParam.getSimpleValueAsBool();
    }

    public void setStringToKey(ModelParam modelParam, string value)
    {
        MetaParam metaParam = this.getMetaParam(modelParam);
        metaParam.setValueAsString(value);
    }

	public void setBoolToKey(ModelParam modelParam, bool value){
		MetaParam metaParam=this.getMetaParam (modelParam);
		metaParam.setValueAsBool (value);
	}
	//-------------------- setter/getter Utils-----------------
	public MetaSpawnParamPosition getPosition()
	{
		return metaPosition;
	}
	public void setX(int x)
	{
        // With no position parameter nothing happens; otherwise this sets the screen-relative x
        // and flags it as used.
        if (metaPosition == null)
            return;
		metaPosition.xRelativeToScreen.setValueAsNumber(x);
		metaPosition.xUsed=true;
	}
	public void setY(int y)
	{
        if (metaPosition == null)
            return;
		metaPosition.yRelativeToScreen.setValueAsNumber(y);
		metaPosition.yUsed=true;
	}
    public MetaParam getMetaParamStr(string str)
    {
        for (int i = 0; i < this.metaParams.Count; i++)
        {
            MetaParam metaParam = metaParams[i];
            // Uses a case-sensitive exact key match, and the first match wins.
            if (metaParam.key == str)
            {
                return metaParam;
            }
        }
        return MetaParam.NULL;
    }

    public bool hasParamStr(string str)
    {
        MetaParam metaParam = this.getMetaParamStr(str);
        return !metaParam.isNull();
    }

	public bool hasParam(ModelParam modelParam){
		for (int i = 0; i < this.metaParams.Count; i++) {
			MetaParam metaParam = metaParams[i];
			// Uses the same match as getMetaParam, so key-only parameters with keyAsInt -1 never
			// count.
			if (metaParam.isEquals(modelParam)) {
				return true;
			}
		}
		return false;
	}
    public ModelFlashAnimation getFlashAnimStr(string key)
    {
        // The parameter's string value is used as the animation id.
        string url = getStringStr(key);
        ModelFlashAnimation flashAnim = ModelFlashAnimationEnum.getFromId(url);
        return flashAnim;
    }
}
