/*
 * Scene for online play. StartOnlineMultiplayerGame sets the game type to ONLINE and loads a scene
 * holding the given room and mode. start builds the multiplayer level logic from them, and destroy
 * clears the single-player flag after the base teardown.
 */
using UnityEngine;

public class MultiplayerLevelScene : GameplayScene
{
    private MultiplayerRoom multiplayerRoom;
    private MultiplayerModeEnum mode;
    public ActorMultiplayerLevelLogic actorMultiplayerLogic;

    public MultiplayerLevelScene(MultiplayerModeEnum pMode, MultiplayerRoom pMultiplayerRoom)
    {
        mode = pMode;
        multiplayerRoom = pMultiplayerRoom;
    }

    public override void start()
    {
        base.start();  
        actorMultiplayerLogic = new ActorMultiplayerLevelLogic(mode, multiplayerRoom);
    }

    public override void destroy()
    {
        base.destroy();
        MainGame.m_singlePlayerMode = false;
    }

    public override Actor getRandomHero() { return null; }

    public static void StartOnlineMultiplayerGame(MultiplayerRoom m, MultiplayerModeEnum mode)
    {
        MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.ONLINE;
        // The arguments are swapped here because the constructor takes the mode first.
        MultiplayerLevelScene scene = new MultiplayerLevelScene(mode,m);
        MainGame.instance.gameSceneManager.loadScene(scene) ;
    }
}
