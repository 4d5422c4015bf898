/*
 * Keeps a song's ordered layers and moves spawns between them. Added layers get the group's song
 * reference, and a move removes the spawn from its current layer through the song and adds it to
 * the target layer.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class MetaSongLayerGroup
{
    private MetaSong metaSong;

    public List<MetaSongLayer> metaLayers = new List<MetaSongLayer>();

    public MetaSongLayerGroup(MetaSong pMetaSong)
    {
        metaSong = pMetaSong;
    }

    public void addNewLayer()
    {
        // The index is the current count, so layers added this way are numbered 0, 1, 2 in list
        // order.
        MetaSongLayer newLayer = new MetaSongLayer(metaLayers.Count);
        addLayer(newLayer);
    }

    public void addLayer(MetaSongLayer newLayer)
    {
        newLayer.metaSong = this.metaSong;
        metaLayers.Add(newLayer);
    }

    public void setLayerOfMetaSpawn(MetaSpawn metaSpawn, MetaSongLayer newLayer)
    {
        // When the spawn is already on the target layer, nothing changes.
        if (newLayer == metaSpawn.metaLayer)
            return;
        metaSong.removeSpawn(metaSpawn);
        newLayer.addSpawn(metaSpawn);
    }

    public void removeLayer(MetaSongLayer layer)
    {
        for (int i = 0; i < metaLayers.Count; i++)
        {
            MetaSongLayer metaLayer = metaLayers[i];
            // Each visited layer takes its current position as index, and after a removal the same
            // slot is revisited, so removing the middle of three layers leaves indices 0 and 1.
            metaLayer.index = i;
            if (metaLayer == layer)
            {
                metaLayers.RemoveRange(i, 1);
                i--;
            }
        }
    }

    public MetaSongLayer getAt(int i)
    {
        if (i < 0)
            return null;
        if (i >= metaLayers.Count)
            return null;
        return metaLayers[i];
    }

    public void setLayerOfMetaSpawnWithMod(MetaSpawn crntSpawn, int mod)
    {
        // Offsets from the spawn's current layer index, so mod -1 on layer 2 gives layer 1; an
        // index out of range leaves the spawn where it is.
        MetaSongLayer myLayer = getAt(crntSpawn.metaLayer.index + mod);
        
        if (myLayer == null)
            return;
        setLayerOfMetaSpawn(crntSpawn, myLayer);
    }

    public void RefreshReferences(MetaSong pMetaSong)
    {
        this.metaSong = pMetaSong;
        for (int i = 0; i < metaLayers.Count; i++)
        {
            metaLayers[i].RefreshReferences(pMetaSong);
        }
    }
}
