/*
 * Describes which listener components a spawn message reaches and turns that into a component
 * list. A target means everything, a spawn type or a listener name. It is stored as a model plus a
 * name and written to text as the model id, an underscore and the name. appendListOfTarget
 * resolves it against the live scene. For a type, it collects the listen component of every
 * matching Spawn actor from the enemy manager. Otherwise it gathers every LogicListenToSpawnMsg
 * from all managers and, for a name target, drops those whose name differs.
 */
using UnityEngine;

public class MetaSpawnTarget
{
    private const string DASH = "_";
    private const string EMPTY = "";
    private const string NONE = "none";

    public string name = NONE;
    public ModelTarget modelTarget = ModelTargetEnum.TARGET_ALL;

    private VectorFlash<Actor> allSpawns = new VectorFlash<Actor>();

    public MetaSpawnTarget() { }

    #region ENCODING
    public string encodeStr()
    {
        return modelTarget.id + DASH + name;
    }

    /// <summary>
    /// Resets to all with name "none" first, so null, empty or malformed input leaves the default
    /// target. The text must split on "_" into exactly two parts, and a name that contains an
    /// underscore gives three parts and is rejected. Example: "x_boss" gives id "x" and name
    /// "boss".
    /// </summary>
    public void decodeStr(string data)
    {
        clear();
        if (data == null) return;
        if (data == string.Empty) return;

        if (data == ModelTargetEnum.TARGET_ALL.id)
        {
            modelTarget = ModelTargetEnum.TARGET_ALL;
            name = NONE;
            return;
        }

        VectorFlash<string> split = FlashUtils.mySplit(data, DASH);

        if (split.Length != 2)
            return;

        string id = split[0];
        name = split[1];
        modelTarget = ModelTargetEnum.getFromId(id);
    }

    private void clear()
    {
        name = NONE;
        modelTarget = ModelTargetEnum.TARGET_ALL;
    }
    #endregion 

    /// <summary>
    /// For type targets the name field holds the spawn model id; any other kind returns the NULL
    /// spawn model.
    /// </summary>
    public ModelSpawn getModelSpawnType()
    {
        if (!modelTarget.isType())
            return ModelSpawnEnum.NULL;

        return ModelSpawnEnum.getFromId(name);
    }

    /// <summary>
    /// Use the returned vector: the non-type branch may replace output with the vector the managers
    /// return.
    /// </summary>
    public VectorFlash<ActorComponent> appendListOfTarget(VectorFlash<ActorComponent> output)
    {
        if (modelTarget.isType())
        {
            addAllOfType(output);
        } else
        {
            output = feedAllLogicListenComponent(output);

            if (modelTarget.isName())
                trimNotOfName(output, name);
        }

        return output;
    }

    #region PRIVATE
    private void addAllOfType(VectorFlash<ActorComponent> output)
    {
        allSpawns = getAllSpawns();
        trimNotOfClass(allSpawns, getModelSpawnType());
        addListenComponentToVector(allSpawns, output);
    }

    /// <summary>
    /// Removes entries in place and steps i back after each splice, so the element that slid into
    /// slot i is checked too. Entries that are not Spawn actors are removed as well.
    /// </summary>
    public void trimNotOfClass(VectorFlash<Actor> output, ModelSpawn modelSpawn)
    {
        for (int i = 0; i < output.length; i++)
        {
            Spawn spawn = output[i] as Spawn;
            if (spawn == null || !spawn.metaSpawn.modelSpawn.isEquals(modelSpawn))
            {
                output.splice(i, 1);
                i--;
            }
        }
    }

    public void trimNotOfName(VectorFlash<ActorComponent> output, string pName)
    {
        for (int i = 0; i < output.length; i++)
        {
            LogicListenToSpawnMsg listen = output[i] as LogicListenToSpawnMsg;

            if (listen == null || listen.name != pName)
            {
                output.splice(i, 1);
                i--;
            }
        }
    }

    public VectorFlash<ActorComponent> feedAllLogicListenComponent(VectorFlash<ActorComponent> output)
    {
        for (int i = 0; i < GameScene.instance.allManagers.length; i++)
        {
            ActorObjectManager manager = GameScene.instance.allManagers[i];

            output = manager.appendAllInstanceOfComponent(typeof(LogicListenToSpawnMsg), output);
        }

        return output;
    }

    /// <summary>
    /// Empties the shared allSpawns buffer, then refills it from the enemy manager only.
    /// </summary>
    private VectorFlash<Actor> getAllSpawns()
    {
        while (allSpawns.Length > 0)
            allSpawns.pop();

        allSpawns = GameScene.instance.enemyManager.appendAllInstanceOf(typeof(Spawn), allSpawns);
        return allSpawns;
    }

    private void addListenComponentToVector(VectorFlash<Actor> spawnList, VectorFlash<ActorComponent> output)
    {
        for (int i = 0; i < spawnList.length; i++)
        {
            Spawn spawn = spawnList[i] as Spawn;
            output.push(spawn.logicListen);
        }
    }

    #endregion

    #region static
    public static MetaSpawnTarget createFromStr(string str)
    {
        MetaSpawnTarget target = new MetaSpawnTarget();
        target.decodeStr(str);
        return target;
    }
    #endregion
}
