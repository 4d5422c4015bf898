/*
 * Keeps an ordered list of spawn entries with no duplicates and reads values off them in bulk.
 * Entries go in through add or addArray, which both reject a spawn already present. They come out
 * through remove or clear. The list keeps insertion order until sortByTime reorders it by timeline
 * time. Each analysis method empties the vector the caller passes, pushes one value per spawn in
 * list order and returns that same vector, so value i belongs to getAt(i).
 */
using System;
using UnityEngine;

public class MetaSpawnGroup 
{
    /// <summary>
    /// Public, so outside code can push into it directly and skip the duplicate check in add.
    /// </summary>
    public VectorFlash<MetaSpawn> metaSpawns = new VectorFlash<MetaSpawn>();

    public MetaSpawnGroup() { }

    /// <summary>
    /// Pops in place rather than replacing the vector, so anything else holding a reference to
    /// metaSpawns also sees it empty.
    /// </summary>
    public void clear()
    {
        while (metaSpawns.Length > 0)
            metaSpawns.pop();
    }

    public void add(MetaSpawn m)
    {
        if (contains(m))
            return;

        metaSpawns.push(m);
    }

    public void addArray(VectorFlash<MetaSpawn> pMetaSpawns)
    {
        for (int i = 0; i < pMetaSpawns.length; i++)
        {
            MetaSpawn m = pMetaSpawns[i];
            add(m);
        }
    }

    /// <summary>
    /// Copies one parameter's value into every spawn by round-tripping it through text: each
    /// spawn's parameter with the same key decodes the string the source parameter encodes.
    /// </summary>
    public void copyParamToAll(MetaParam m)
    {
        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn meta = metaSpawns[i];
            MetaParam c = meta.metaParams.getMetaParamStr(m.key);
            c.decode(m.encode());
        }
    }

    public void removeFromSong(MetaSong metaSong)
    {
        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn meta = metaSpawns[i];
            metaSong.removeSpawn(meta);
        }
    }


    /// <summary>
    /// Removes only the first match. Because add rejects duplicates, that is the only occurrence
    /// unless the public vector was filled directly. A spawn that is not in the list is ignored.
    /// </summary>
    public void remove(MetaSpawn m)
    {
        int index = metaSpawns.IndexOf(m);
        if (index == -1)
            return;

        metaSpawns.splice(index, 1);
    }

    public bool contains(MetaSpawn m)
    {
        if (metaSpawns.IndexOf(m) != -1)
            return true;

        return false;
    }

    public int getLenght()
    {
        return metaSpawns.length;
    }

    public MetaSpawn getAt(int i)
    {
        return metaSpawns[i];
    }

    /// <summary>
    /// Equal only when both lists have the same length and hold the same spawns at the same
    /// positions, compared with !=. The same spawns in another order give false: [A, B] against [B,
    /// A] fails at index 0.
    /// </summary>
    public bool isEquals(MetaSpawnGroup otherGroup)
    {
        if (otherGroup.metaSpawns.Length != metaSpawns.Length)
            return false;

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn me = getAt(i);
            MetaSpawn other = otherGroup.getAt(i);

            if (me != other)
                return false;
        }

        return true;
    }

    #region Analyse
    public bool isEmpty()
    {
        return metaSpawns.Length <= 0;
    }

    public bool hasOnlyOneSpawn()
    {
        return metaSpawns.Length == 1;
    }

    /// <summary>
    /// The returned vector is the one passed in, after its old contents are popped, so a caller can
    /// keep one buffer and reuse it across calls.
    /// </summary>
    public VectorFlash<float> timeMsValues(VectorFlash<float> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.getTimeline().time());
        }

        return outputs;
    }

    public VectorFlash<float> warningValues(VectorFlash<float> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.getTimeline().warningAsNumber());
        }

        return outputs;
    }

    public VectorFlash<float> outroValues(VectorFlash<float> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.getTimeline().outroAsNumber());
        }

        return outputs;
    }

    public VectorFlash<string> xValues(VectorFlash<string> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.metaParams.getPosition().xRelativeToScreen.getSimpleValue());
        }

        return outputs;
    }

    public VectorFlash<string> yValues(VectorFlash<string> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.metaParams.getPosition().yRelativeToScreen.getSimpleValue());
        }

        return outputs;
    }

    public VectorFlash<float> xValuesRandomMargin(VectorFlash<float> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.metaParams.getPosition().xRandomMargin);
        }

        return outputs;
    }

    public VectorFlash<float> yValuesRandomMargin(VectorFlash<float> output)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            outputs.push(m.metaParams.getPosition().yRandomMargin);
        }

        return outputs;
    }

    /// <summary>
    /// Looks up the parameter that matches modelParam in each spawn and pushes its numeric simple
    /// value.
    /// </summary>
    public VectorFlash<float> getValuesOfSimpleParam(VectorFlash<float> output, ModelParam modelParam)
    {
        var outputs = output;

        while (output.Length > 0)
            output.pop();

        for (int i = 0; i < metaSpawns.length; i++)
        {
            MetaSpawn m = getAt(i);
            MetaParam metaParam = m.metaParams.getMetaParam(modelParam);
            outputs.push(metaParam.getSimpleValueAsNumber());
        }

        return outputs;
    }
    #endregion

    #region Sort

    /// <summary>
    /// Orders the list ascending by timeline time, so times 500, 120, 300 become 120, 300, 500.
    /// </summary>
    public void sortByTime()
    {
        metaSpawns.sort(sortOnTime);
    }

    /// <summary>
    /// Comparer for sort: -1 when first is earlier, 1 when it is later, 0 for equal times.
    /// </summary>
    private int sortOnTime(MetaSpawn first, MetaSpawn second)
    {
        if (first.getTimeline().time() < second.getTimeline().time())
            return -1;
        else if (first.getTimeline().time() > second.getTimeline().time())
            return 1;

        return 0;
    }
    #endregion
}
