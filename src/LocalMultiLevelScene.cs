/*
 * Scene for local multiplayer. startLocalMultiGame sets the game type to ARCADE and loads a scene
 * built on the saved local playlist. start creates the couch level logic, and destroy unloads the
 * current song's assets after the base teardown.
 */
using UnityEngine;

public class LocalMultiLevelScene : GameplayScene
{
    public ActorLocalCouchLevelLogic actorLocalMultiLogic;
    public MetaPlayList metaPlaylist;

    public LocalMultiLevelScene(MetaPlayList pMetaPlaylist)
    {
        metaPlaylist = pMetaPlaylist;
    }

    public override void start()
    {
        base.start();  
        actorLocalMultiLogic = new ActorLocalCouchLevelLogic(metaPlaylist);
    }

    public override Actor getRandomHero() { return null; }

    public static void startLocalMultiGame() {
        MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.ARCADE;
        LocalMultiLevelScene scene = new LocalMultiLevelScene(MetaGameProgress.instance.metaLocalMulti.metaPlaylist);
        MainGame.instance.gameSceneManager.loadScene(scene) ;
    }

    public override void destroy()
    {
        base.destroy();
        actorLocalMultiLogic.metaSong.UnloadSongFla();
    }
}
