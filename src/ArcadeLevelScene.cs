/*
 * A gameplay scene that hosts an arcade run. The static entry points set the game type to arcade
 * and load a scene for either a playlist or party mode. start() then creates the arcade level
 * logic from the stored list and flag, and destroy() unloads the current song's animation data if
 * a song is set.
 */
using System.Collections.Generic;

public class ArcadeLevelScene : GameplayScene {
    public ActorArcadeLevelLogic actorArcadeLevel;
    private bool isParty;
    private List<ModelStoryCheckpoint> practiceList;


    public ArcadeLevelScene(List<ModelStoryCheckpoint> pPracticeList, bool pIsParty)
    {
        practiceList = pPracticeList;
        isParty = pIsParty;
    }

    public override void start() {
        base.start();
        // destroy() reads this field, so it relies on start() having run.
        actorArcadeLevel = new ActorArcadeLevelLogic(practiceList, isParty);
    }

    public static void StartPractice(List<ModelStoryCheckpoint> pPracticeList)
    {
        ArcadeLevelScene ars = new ArcadeLevelScene(pPracticeList, false);
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.ARCADE;
        MainGame.instance.gameSceneManager.loadScene(ars);
    }

    public static void StartParty(List<ModelStoryCheckpoint> pPracticeList)
    {
        ArcadeLevelScene ars = new ArcadeLevelScene(pPracticeList, true);
		MetaGameProgress.instance.modelTypeOfGame = ModelTypeOfGameEnum.ARCADE;
        MainGame.instance.gameSceneManager.loadScene(ars);
    }

    public static void StartParty()
    {
        // A null list makes the level build its party queue from every eligible multiplayer
        // checkpoint, shuffled.
        StartParty(null);
    }

    public override void destroy() {
        base.destroy();
        if (actorArcadeLevel.metaSong != null)
        {
            actorArcadeLevel.metaSong.UnloadSongFla();
        }
    }
}
