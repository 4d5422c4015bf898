/*
 * Describes one placed spawn: its spawn model, its parameter group and its place in the song
 * through the layer link and idInSong. Runtime Spawn objects come from the model's callback and
 * are then initialized from this description, either at once or after a delay through
 * TimerBasedOnMusic. encode and decode carry only the model id and the parameters, and cloning
 * reuses that round trip. The model is also kept by enum index in a serialized field, so
 * RefreshReferences can restore the non-serialized model reference.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class MetaSpawn
{
    [NonSerialized]
    public MetaSongLayer metaLayer;
    
    [NonSerialized]
	public ModelSpawn modelSpawn;
	[SerializeField]
	private int modelSpawnIndex;
    public MetaSpawnParamGroup metaParams;
    public int idInSong;
    public int randomOffset;
    
    public static MetaSpawn NULL_META = new MetaSpawn(ModelSpawnEnum.NULL);

    public MetaSpawn(ModelSpawn pModelSpawn)
    {
        modelSpawn = pModelSpawn;
		modelSpawnIndex=pModelSpawn.indexInEnum;
        metaParams = new MetaSpawnParamGroup(pModelSpawn);
    }
    public Spawn createSpawnPreview()
    {
        Spawn spawn = createSpawn();
        if (spawn == null)
        {
            return null;
        }
        spawn.previewMode();
        return spawn;
    }
    public Spawn createSpawn()
    {
		// A null result from the model's callback makes both createSpawn and createSpawnPreview
		// return null.
		Spawn spawn=modelSpawn.callback.callWithReturn ();
        if (spawn == null)
        {
            return null;
        }
        spawn.initWithMetaspawn(this);
        return spawn;
    }

    public void AddCreateSpawnCallback(Actor a, float delay)
    {
        TimerBasedOnMusic.addWaitCallbackToNewActor(a,
            new CallbackWithReturn<Spawn>(this.createSpawn), delay);
    }

    public MetaSpawn cloneWithRef()
    {
        // The round trip drops the layer link, so it is copied back here; idInSong and
        // randomOffset stay at their defaults.
        MetaSpawn targetMeta = MetaSpawn.clone(this);
        targetMeta.metaLayer = this.metaLayer;
        return targetMeta;
    }
    
    public void copyWithRef(MetaSpawn src)
    {
        // Takes the model and params from src by a round trip; idInSong and randomOffset keep this
        // object's values.
        this.decode(src.encode());
        this.metaLayer = src.metaLayer;
    }
    public bool canCallCallback()
    {
        return true;
    }

    public Hashtable encode()
    {
        return new Hashtable {
            {"modelSpawn", modelSpawn.id},
            {"params", metaParams.encode()}
        };
    }

    public void decode(Hashtable obj)
    {
        if (obj == null)
        {
            return;
        }
        // A missing "modelSpawn" entry throws here, because the indexer yields null.
        modelSpawn = ModelSpawnEnum.getFromId(obj["modelSpawn"].ToString());
		modelSpawnIndex=modelSpawn.indexInEnum;
        this.metaParams.decode(modelSpawn, (Hashtable)obj["params"]);
    }

    public Hashtable encodeForLevelEditor()
    {
        Hashtable obj = this.encode();
        if (metaLayer != null)
        {
            obj["layerId"] = metaLayer.index;
        }
        else
        {
            // The id is an int when a layer is set and the string "-1" otherwise.
            obj["layerId"] = "-1";
        }
        return obj;
    }
    
    public bool hasAdvancedParams()
    {
        return modelSpawn.modelParams != null;
    }
    // ------------------------------ shortcut -------------------

    public MetaSpawnTimeline getTimeline()
    {
        return this.metaParams.getTimeline();
    }

    public ModelParamTimeline getTimelineParam()
    {
        return modelSpawn.modelParamTimeline;
    }

    public bool isFirstCheckPoint(MetaSong metaSong)
    {
        if (metaSong == null)
            return false;
        return metaSong.isFirstCheckPoint(this);
    }

    public bool isLastCheckPoint(MetaSong metaSong)
    {
        if (metaSong == null)
            return false;
        return metaSong.isLastCheckPoint(this);
    }

    // ------------------------ static util --------------------

    public static MetaSpawn createWithDict(Hashtable dict)
    {
        MetaSpawn targetMeta = new MetaSpawn(ModelSpawnEnum.NULL);
        targetMeta.decode(dict);
        return targetMeta;
    }
    public static MetaSpawn clone(MetaSpawn metaSrc)
    {
        return MetaSpawn.createWithDict(metaSrc.encode());
    }

    public static MetaSpawn createInTime(ModelSpawn model, float time)
    {
        MetaSpawn metaSpawn = new MetaSpawn(model);
        // Needs a model with a timeline parameter, since getTimeline yields null otherwise.
        metaSpawn.metaParams.getTimeline().setTime(time);
        return metaSpawn;
    }

    public bool isNull()
    {
        if (this.modelSpawn == null)
            return true;
        return modelSpawn.isNull;
    }
	public void RefreshReferences(){
		// -1 leaves the current modelSpawn in place.
		if (modelSpawnIndex != -1) {
			modelSpawn=ModelSpawnEnum.getFromIndex (modelSpawnIndex);
		}
		metaParams.RefreshReferences ();
	}
}
