/*
 * One numbered layer of a song: its spawns plus the input settings for recording into it. encode
 * writes spawns as "spawn0", "spawn1" and so on, and decode reads them back until the first
 * missing index, skipping spawns whose model is null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
public class MetaSongLayer
{
    public bool isMute;
    [NonSerialized]
    public MetaSong metaSong;
    public List<MetaSpawn> metaSpawns = new List<MetaSpawn>();
    public int index = -1;
    [NonSerialized]
    public MetaSongLayerInput metaLayerInput = new MetaSongLayerInput();
    public MetaSongLayer(int i)
    {
        index = i;
        isMute = false;
    }
    public Hashtable encode()
    {
        Hashtable save = new Hashtable();
        for (int i = 0; i < this.metaSpawns.Count; i++)
        {
            MetaSpawn metaSpawn = metaSpawns[i];
            save["spawn" + i] = metaSpawn.encode();
        }
        save["metaLayerInput"] = metaLayerInput.encode();
        return save;
    }

    public void decode(Hashtable obj)
    {
        if (obj == null)
        {
            return;
        }
        this.metaSpawns = new List<MetaSpawn>();
        int i = 0;
        // A missing key gives null and ends the loop; a value that is not a Hashtable throws on
        // the cast.
        Hashtable save = (Hashtable)obj["spawn" + i];
        while (save != null)
        {
            MetaSpawn metaSpawn = MetaSpawn.createWithDict(save);
            if(metaSpawn.modelSpawn.isNull==false)
                this.addSpawn(metaSpawn);
            i++;
            save = (Hashtable)obj["spawn" + i];
        }
        metaLayerInput.decode((Hashtable)obj["metaLayerInput"]);
    }

    public MetaSpawn getSpawnAt(int ms)
    {
        for (int i = 0; i < metaSpawns.Count; i++)
        {
            MetaSpawn m = metaSpawns[i];
            // Returns the first spawn whose timeline number equals ms exactly, or null.
            if (m.getTimeline().timeAsNumber() == ms)
            {
                return m;
            }
        }
        return null;
    }
    public void addSpawn(MetaSpawn metaSpawn)
    {
        // IndexOf compares references because MetaSpawn does not override Equals, so the same
        // object is never added twice, but equal copies can be.
        if (hasSpawn(metaSpawn))
        {
            return;
        }
        metaSpawns.Add(metaSpawn);
        // This back-link is what MetaSong.removeSpawn and layer moves go through.
        metaSpawn.metaLayer = this;
    }

    public void removeSpawn(MetaSpawn metaSpawn)
    {
        int index = metaSpawns.IndexOf(metaSpawn);
        if (index != -1)
        {
            // Only the first occurrence is removed, and the spawn's metaLayer still points to this
            // layer afterwards.
            metaSpawns.RemoveRange(index, 1);
        }
    }

    public bool hasSpawn(MetaSpawn metaSpawn)
    {
        return !(metaSpawns.IndexOf(metaSpawn) == -1);
    }

    public void RefreshReferences(MetaSong pMetaSong)
    {
        // Restores the non-serialized song and spawn back-links, then lets each spawn restore its
        // own references.
        this.metaSong = pMetaSong;
        for (int i = 0; i < metaSpawns.Count; i++)
        {
            metaSpawns[i].metaLayer = this;
            metaSpawns[i].RefreshReferences();
        }
    }
}
