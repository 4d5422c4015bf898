/*
 * Sends a message at once, on spawn: applyParams decodes the target list, passes the text to each
 * target listener and then destroys the spawn.
 */
using System;

public class SpawnMessage : Spawn
{
    private MetaSpawnTarget metaSpawnTarget = new MetaSpawnTarget();
    public SpawnMessage() : base()
    {
    }

    /// <summary>
    /// Left empty so that base.applyParams has no position to set for this spawn.
    /// </summary>
    public override void setRandomPos()
    {
    }

    public override void applyParams(MetaSpawnParamGroup metaParams)
    {
        base.applyParams(metaParams);

        metaSpawnTarget.decodeStr(metaParams.getString(ModelParamEnum.TARGET));
        VectorFlash<ActorComponent> listTarget = metaSpawnTarget.appendListOfTarget(new VectorFlash<ActorComponent>());

        sendMessageToAll(listTarget, metaParams.getString(ModelParamEnum.TEXT));

        // The spawn removes itself right after sending, so it never reaches a normal timeline.
        destroy();
    }

    public void sendMessageToAll(VectorFlash<ActorComponent> a, string msg)
    {
        for (int i = 0; i < a.length; i++)
       {
            LogicListenToSpawnMsg it = a[i] as LogicListenToSpawnMsg;
            it.receiveMessage(msg);
        }
    }

    public Spawn findInstanceOf(Type pClass)
    {
        VectorFlash<Actor> list = GameScene.instance.enemyManager.appendAllInstanceOf(pClass, new VectorFlash<Actor>());
        Spawn spawn = null;
        if (list.Length > 0)
        {
            // Returns the first match, or null when nothing matches.
            spawn = list[0] as Spawn;
        }
        return spawn;
    }

    public static SpawnMessage create()
    {
        return new SpawnMessage();
    }
}
