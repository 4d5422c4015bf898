/*
 * Expands enemy-group entries of a song into individual spawns before play. extractInMetaSong
 * finds each ENEMY_GROUP_CREATOR spawn and builds its enemies from a template string, filling the
 * placeholders per enemy. It then removes every group entry and appends the generated spawns to
 * the song's spawn list. At runtime, an EnemyGroupCreator instance only destroys itself on start.
 */
using System;
using System.Collections;
using Assets.Plugins.jalvelix.jalvelixEngine;
using UnityEngine;

public class EnemyGroupCreator : Spawn
{
    public int num = 3;
    public MetaSpawn metaSpawnToCreate = new MetaSpawn(ModelSpawnEnum.NULL);
    public bool limitToOutro;

    private string metaParamsStr;

    public EnemyGroupCreator()
    {
        MainGame.instance.gameSceneManager.gameScene.enemyManager.add(this);

    }

    public override void setRandomPos()
    {
    }

    public override void initWithMetaspawn(MetaSpawn m)
    {
        base.initWithMetaspawn(m);
    }

    public override void start()
    {
        base.start();
        destroy();
    }

    internal static void extractInMetaSong(MetaSong metaSong)
    {
        // If the game play this song, extract all enemy group
        MetaSpawn metaSpawnEnemyGroup;
        // Generated spawns are collected separately and appended after the loop, so the list being
        // scanned does not change while it is walked.
        System.Collections.Generic.List<MetaSpawn> myMetaSpawnWithIds = new System.Collections.Generic.List<MetaSpawn>();
        int i;
        for (i = 0; i < metaSong.allSpawnsInOrder.Count; i++)
        {
            metaSpawnEnemyGroup = metaSong.allSpawnsInOrder[i];
            if (metaSpawnEnemyGroup.modelSpawn.isEquals(ModelSpawnEnum.ENEMY_GROUP_CREATOR))
            {
                extractEnemyGroup(i, metaSong, metaSpawnEnemyGroup, myMetaSpawnWithIds);
            }
        }

        // Appending after the removal puts the generated spawns at the end of allSpawnsInOrder,
        // not at their group's place.
        metaSong.removeAllSpawnOfModel(ModelSpawnEnum.ENEMY_GROUP_CREATOR);
        metaSong.allSpawnsInOrder.AddRange(myMetaSpawnWithIds);
    }


    /*
     * This is the function called when we extract
        enemy group into spawn
    */
    private static void extractEnemyGroup(int index, MetaSong metaSong, MetaSpawn metaSpawnEnemyGroup, System.Collections.Generic.List<MetaSpawn> output)
    {
        // Seeding with the group's index in the song gives the parser the same random value on
        // every extraction of that song. It also reseeds Unity's global random state as a side
        // effect.
        UnityEngine.Random.InitState(index);
        string str;
        float r = UnityEngine.Random.value;
        FlashUtils.SetParserRandom(r);

        int count = UnityEngine.Mathf.RoundToInt(metaSpawnEnemyGroup.metaParams.getNumber(ModelParamEnum.NUM));
        bool limitToOutro = metaSpawnEnemyGroup.metaParams.getBool(ModelParamEnum.LIMIT_TO_OUTRO);
        string toSpawnStr = metaSpawnEnemyGroup.metaParams.getMetaParam(ModelParamEnum.ENEMY_SELECT).getSimpleValue();
        float x = metaSpawnEnemyGroup.metaParams.getPosition().xAsNumber();
        float y = metaSpawnEnemyGroup.metaParams.getPosition().yAsNumber();
        // The position is rounded to whole numbers before it is placed into the template text.
        string positionX_str = UnityEngine.Mathf.Round(x).ToString();
        string positionY_str = UnityEngine.Mathf.Round(y).ToString();

        string warningTime = metaSpawnEnemyGroup.metaParams.getTimeline().getWarningStr();
        string warningOutro = metaSpawnEnemyGroup.metaParams.getTimeline().getOutroStr();

        // Each enemy's span is the group's time minus its warning: a time of 5000 with a warning
        // of 1000 gives 4000.
        float durationOfOneEnemy = metaSpawnEnemyGroup.getTimeline().timeAsNumber() - metaSpawnEnemyGroup.getTimeline().warningAsNumber();
        float timeEnemyGroupHasToHaveFinished = metaSpawnEnemyGroup.getTimeline().outroAsNumber();

        int i;
        for (i = 0; i < count; i++)
        {
            MetaSpawn metaSpawnToCreate = new MetaSpawn(ModelSpawnEnum.NULL);
            // Create the toSpawn 
            str = toSpawnStr;
            // The placeholders are replaced as plain text, so the template can use [i] to give
            // each enemy its own values.
            str = FlashUtils.myReplace(str, "[i]", i.ToString());
            str = FlashUtils.myReplace(str, "[x]", positionX_str);
            str = FlashUtils.myReplace(str, "[y]", positionY_str);

            str = FlashUtils.myReplace(str, "[warning]", warningTime);
            str = FlashUtils.myReplace(str, "[outro]", warningOutro);

            System.Collections.Hashtable item = DataManager.stringToDictionnary(str);
            metaSpawnToCreate.decode(item);

            // Now update its time 
            float startTime = metaSpawnToCreate.getTimeline().time();
            // The new time is start plus group span plus the enemy's own warning: start 2000, span
            // 4000 and warning 500 give 6500.
            float endTime = startTime + durationOfOneEnemy;

            float warningTimeofNewEnemy = metaSpawnToCreate.getTimeline().warningAsNumber();
            endTime += warningTimeofNewEnemy;


            // With LIMIT_TO_OUTRO set, an enemy is kept only if its start is before the group's
            // outro time; otherwise every enemy is kept.
            bool isToAdded = startTime < timeEnemyGroupHasToHaveFinished;
            metaSpawnToCreate.getTimeline().setTime(endTime);

            if (!limitToOutro)
            {
                isToAdded = true;
            }

            if (isToAdded)
            {
                // Each kept spawn is cloned, given the group's idInSong, and given its loop index
                // as randomOffset.
                MetaSpawn metaSpawnToCreateClone = (MetaSpawn)metaSpawnToCreate.cloneWithRef();
                metaSpawnToCreateClone.idInSong = metaSpawnEnemyGroup.idInSong;
                metaSpawnToCreateClone.randomOffset = i;
                output.Add(metaSpawnToCreateClone);

            }
            
        }
    }

    private void updateMetaSpawn(string paramsInStr)
    {
        System.Collections.Hashtable item = DataManager.stringToDictionnary(paramsInStr);
        metaSpawnToCreate.decode(item);
    }

    public static EnemyGroupCreator create()
    {
        return new EnemyGroupCreator();
    }
}
