/*
 * The outcome of one played level: its song progress, the death count, the player credited with
 * the triangle, and whether it ended in game over. triggerComplete commits a finished run to the
 * story progress and saves.
 */
using Assets.Plugins.Eldemex;

public class MetaGameResult
{
    public MetaSongProgress metaLevelProgress;

    public int deaths;

    public ModelPlayer playerWhoCollectedTriangle = ModelPlayerEnum.PLAYER_1;

    public bool hasGameOver;

    public MetaGameResult()
    {
    }

    public bool isTutorial()
    {
        // A result with no progress is not a tutorial.
        if (metaLevelProgress == null)
        {
            return false;
        }
        if (metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TUTORIAL))
        {
            return true;
        }
        return false;
    }

    public void triggerComplete(ModelPlayer modelPlayer)
    {
        // The progress and the credited player are updated before this result is stored as the
        // last result and the save is written, so the save includes them.
        metaLevelProgress.complete(deaths);

        playerWhoCollectedTriangle = modelPlayer;
        MetaGameProgress.instance.metaStoryProgress.setLastResult(this);
        SaveGameManager.instance.Save();
    }

    public bool isNull()
    {
        return metaLevelProgress == null;
    }

    public static MetaGameResult createGameOver(ModelStoryCheckpoint modelSong, MetaGameProgress mGame)
    {
        // A game-over result keeps deaths at 0 and the default PLAYER_1 credit.
        return new MetaGameResult
        {
            metaLevelProgress = mGame.metaStoryProgress.metaSongGroup.getMetaLevelFromOnModel(modelSong),
            hasGameOver = true
        };
    }

    internal bool isBossTuto()
    {
        return this.metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.TUTO_BOSS);
    }
}
