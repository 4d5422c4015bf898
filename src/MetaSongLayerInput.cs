/*
 * Stores how a layer records spawns: an input model, a key code, whether to record every frame
 * while the mouse is down or only on clicks, and a spawn template. It starts as RECORD_BY_KEY with
 * the default key, and decode falls back to RECORD_BY_KEY when the stored id matches no model.
 */
using UnityEngine;
using System.Collections;

public class MetaSongLayerInput
{
    public ModelSongLayerInput modelInput;
    public MetaSpawn metaSpawn;
    public int keyCode;
    public bool recordEveryFrame;
    public MetaSongLayer metaSongLayer;

    private Hashtable saveData = new Hashtable();

    public MetaSongLayerInput()
    {
        this.modelInput = ModelSongLayerInputEnum.RECORD_BY_KEY;
        this.keyCode = ModelSongLayerInput.getDefaultKey(0);
        recordEveryFrame = false;
    }


    public bool canRecord()
    {
        // No model means no recording; keyed recording also needs a key code other than -1, and
        // any other model is allowed.
        if (modelInput.isNull)
            return false;
        if (modelInput.id == ModelSongLayerInputEnum.RECORD_BY_KEY.id)
        {
            return (keyCode != -1);
        }
        return true;
    }
    public bool recordEveryFrameWhenMouseDown()
    {
        return recordEveryFrame;
    }

    public bool recordEveryClickOnly()
    {
        return !recordEveryFrame;
    }

    public Hashtable encode()
    {
        // The same table is reused and returned on every call.
        saveData["keyCode"] = keyCode;
        saveData["recordEveryFrame"] = recordEveryFrame;
        saveData["modelInput"] = modelInput.id;
        if (metaSpawn != null)
        {
            saveData["metaSpawn"] = metaSpawn.encode();
        }
        else
        {
            // decode reads this empty string as no stored spawn.
            saveData["metaSpawn"] = string.Empty;
        }
        return saveData;
    }

    public void decode(Hashtable loadData)
    {
        // Set before the null check, so metaSpawn is never null after decode.
        metaSpawn = new MetaSpawn(ModelSpawnEnum.NULL);
        if (loadData == null)
        {
            return;
        }
        if (loadData["keyCode"] != null)
        {
            keyCode = FlashUtils.myParseInt(loadData["keyCode"]);
        }
        if (loadData["metaSpawn"] != null && loadData["metaSpawn"].ToString() != string.Empty)
        {
            metaSpawn.decode((Hashtable)loadData["metaSpawn"]);
        }
        recordEveryFrame = FlashUtils.myParseBool(loadData["recordEveryFrame"]);
        // The cast expects the id to have been stored as a string.
        modelInput = ModelSongLayerInputEnum.getFromId((string)loadData["modelInput"]);
        if (modelInput.isNull)
            modelInput = ModelSongLayerInputEnum.RECORD_BY_KEY;
    }
}
