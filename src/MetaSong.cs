/*
 * Holds a song's metadata and spawns, kept both per layer in a MetaSongLayerGroup and as one flat
 * list sorted by warning-inclusive time. decode rebuilds the layers, then flattens them, hands the
 * song to EnemyGroupCreator, sorts, sets each spawn's idInSong to its list position and collects
 * the checkpoints. allCheckPoints holds spawn references, and RefreshReferences re-points them
 * through idInSong, so idInSong must match positions in allSpawnsInOrder. The song's end is a
 * manual length if one is set, else the last checkpoint's time, else the model length.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class MetaSong : ScriptableObject
{
    public string songName;
    public string artistName;
    public string linkToArtistWeb;
    public string urlSong;
    [NonSerialized]
    MetaSongLayerGroup metaLayerGroup;
	public static int DEFAULT_LAYERS=3;
	public static int ROUND_ON_MS = 50;

	[HideInInspector]
    public List<MetaSpawn> allCheckPoints = new List<MetaSpawn>();


    [NonSerialized]
    public ModelStoryCheckpoint modelSong = ModelStoryCheckpointEnum.NULL;

    public List<MetaSpawn> allSpawnsInOrder;
    /// <summary>
    /// Starts with DEFAULT_LAYERS empty layers, indexed from 0 in creation order.
    /// </summary>
    public MetaSong(ModelStoryCheckpoint pModelSong)
    {
        modelSong = pModelSong;
        metaLayerGroup = new MetaSongLayerGroup(this);
		for (int i = 0; i < DEFAULT_LAYERS; i++) {
			metaLayerGroup.addNewLayer ();
		}
    }
	public void UnloadSongFla(){
	}
    public Hashtable encode()
    {
        return null;
    }
    public void decode(Hashtable obj)
    {
        if (obj == null)
        {
            return;
        }
        int i = 0;
        metaLayerGroup = new MetaSongLayerGroup(this);
        // Layers are read as "layer0", "layer1" and so on until the first missing index, so
        // anything after a gap is ignored.
        while (obj.Contains("layer" + i))
        {
            MetaSongLayer metaLayer = new MetaSongLayer(i);
            metaLayerGroup.addLayer(metaLayer);
            metaLayer.decode((Hashtable)obj["layer" + i]);
            i++;
        }
        if (obj.ContainsKey("songName"))
        {
            songName = obj["songName"].ToString();
        }
        if (obj.ContainsKey("artistName"))
        {
            artistName = obj["artistName"].ToString();
        }
        if (obj.ContainsKey("linkToArtistWeb"))
        {
            linkToArtistWeb = obj["linkToArtistWeb"].ToString();
        }
        refreshAllSpawnInOrder();
    }

    internal void removeAllSpawnOfModel(ModelSpawn modelSpawnToRemove)
    {
        for (int i = 0; i < allSpawnsInOrder.Count; i++)
        {
            MetaSpawn metaSpawn = allSpawnsInOrder[i];
            if (metaSpawn.modelSpawn.isEquals(modelSpawnToRemove))
            {
                allSpawnsInOrder.RemoveAt(i);
                // Steps back so that the element which slid into slot i is also checked.
                i--;
            }
        }
        // Renumbers idInSong and rebuilds the checkpoints so that both match the shortened list.
        sortByTimeAndSetIndex();
        feedCheckPointList();
    }

    public float getPrctInSong(int ms)
    {
        // Fraction of the model length: 15000 in a length of 60000 gives 0.25.
        return (float)ms / modelSong.getLenght();
    }

    public void removeSpawn(MetaSpawn metaSpawn)
    {
        // Goes through the spawn's own layer link, so metaLayer must be set.
        metaSpawn.metaLayer.removeSpawn(metaSpawn);
    }

    public void addSpawnLayerByOwnRef(MetaSpawn metaSpawn)
    {
        metaSpawn.metaLayer.addSpawn(metaSpawn);
    }

    public void RefreshReferences()
    {
        for (int i = 0; i < allSpawnsInOrder.Count; i++)
        {
            allSpawnsInOrder[i].RefreshReferences();
        }
        for (int i = 0; i < allCheckPoints.Count; i++)
        {
            // Relies on idInSong still being each checkpoint's index in allSpawnsInOrder.
            allCheckPoints[i] = allSpawnsInOrder[allCheckPoints[i].idInSong];
        }
    }

    private void refreshAllSpawnInOrder()
    {
        allSpawnsInOrder = new List<MetaSpawn>();
        for (int i = 0; i < metaLayerGroup.metaLayers.Count; i++)
        {
            MetaSongLayer meta = metaLayerGroup.metaLayers[i];
            // Each layer's spawns are inserted at the front, so until it is sorted the flat list
            // starts with the last layer.
            allSpawnsInOrder.InsertRange(0, meta.metaSpawns);
        }
        EnemyGroupCreator.extractInMetaSong(this);
        sortByTimeAndSetIndex();
        feedCheckPointList();
    }

    private void sortByTimeAndSetIndex()
    {
        // Sorts ascending by time with warning; List.Sort is not stable, so spawns with equal
        // times may come out in any order, and idInSong follows the result.
        allSpawnsInOrder.Sort(new System.Comparison<MetaSpawn>(sortByTime));
        for (int i = 0; i < allSpawnsInOrder.Count; i++)
        {
            allSpawnsInOrder[i].idInSong = i;
        }
    }
    public int sortByTime(MetaSpawn a, MetaSpawn b)
    {
        if (a.getTimeline().timeWithWarning() > b.getTimeline().timeWithWarning())
        {
            return 1;
        }
        else if (a.getTimeline().timeWithWarning() < b.getTimeline().timeWithWarning())
        {
            return -1;
        }
        return 0;
    }
    /// <summary>
    /// Same comparison, but on the time without the warning lead.
    /// </summary>
    public int sortByTimeAfterWarning(MetaSpawn a, MetaSpawn b)
    {
        if (a.getTimeline().time() > b.getTimeline().time())
        {
            return 1;
        }
        else if (a.getTimeline().time() < b.getTimeline().time())
        {
            return -1;
        }
        return 0;
    }

    public float songLength
    {
        get
        {
            return this.modelSong.getLenght();
        }
    }

    private void feedCheckPointList()
    {
        if (allCheckPoints == null)
        {
            allCheckPoints = new List<MetaSpawn>();
        }
        allCheckPoints.Clear();
		// The list is already sorted, so checkpoints are collected in time order and index 0 is
		// the earliest.
		for (int i = 0; i < allSpawnsInOrder.Count; i++)
		{
			MetaSpawn m = allSpawnsInOrder[i];
			if (m.modelSpawn.isEquals(ModelSpawnEnum.CHECKPOINT))
			{
				allCheckPoints.Add(m);
			}
		}
    }
    public List<MetaSpawn> getAllCheckPoint()
    {
        return allCheckPoints;
    }
    public bool isFirstCheckPoint(MetaSpawn m)
    {
        // Only a checkpoint spawn can qualify, and only the exact object held at that end of the
        // list matches, not an equal copy.
        if (m.modelSpawn.id != ModelSpawnEnum.CHECKPOINT.id)
            return false;
        List<MetaSpawn> allCheckPoints = getAllCheckPoint();
        if (allCheckPoints.Count <= 0)
            return false;
        MetaSpawn first = allCheckPoints[0];
        return m == first;
    }
    public bool isLastCheckPoint(MetaSpawn m)
    {
        if (m.modelSpawn.id != ModelSpawnEnum.CHECKPOINT.id)
            return false;
        List<MetaSpawn> allCheckPoints = getAllCheckPoint();
        if (allCheckPoints.Count <= 0)
            return false;
        MetaSpawn first = allCheckPoints[allCheckPoints.Count - 1];
        return m == first;
    }

    public float getEndOfSong()
    {
		// -1 signals that there is no model.
		if (modelSong == null) {
			return -1;
		}
		int forceSongLenght = modelSong.getLengthOfSpecialSongManual ();
		// Any manual length other than -1 overrides both the checkpoints and the model length.
		if (forceSongLenght != -1) {
			return forceSongLenght;
		}


        if (allCheckPoints.Count > 0)
        {
            MetaSpawn lastCheckPoint = allCheckPoints[allCheckPoints.Count - 1];
            // Uses the last checkpoint's time without the warning lead.
            return lastCheckPoint.getTimeline().time();
        }
        return this.modelSong.getLenght();
    }
}
