/*
 * In a level, removes each player whose inactivity timer expires; once no local players remain, it
 * fades music and screen to black, unloads the song's assets and starts a random demo level.
 */
using UnityEngine;

public class LogicGoToDemoWhenInactive : ActorComponent
{

    ActorNormalLevelLogic m_levelLogic;

    public LogicGoToDemoWhenInactive(ActorNormalLevelLogic pLevelLogic)
    {
        m_levelLogic = pLevelLogic;
        // The per-player inactivity checker is added to the level actor, not to this component.
        pLevelLogic.addComponent(new LogicPlayersInactivity(new Callback<ModelPlayer>(OnPlayerInactive)));
    }

    private void OnPlayerInactive(ModelPlayer player)
    {
        VectorFlash<Hero> allHeroes = MainGame.instance.gameSceneManager.gameScene.GetAllHero();
        for (int i = allHeroes.length - 1; i >= 0; i--)
        {
            // Every hero belonging to the idle player is disconnected.
            if (allHeroes[i].modelPlayer.isEquals(player))
            {
                allHeroes[i].heroDisconnect.deconnnectAndDie(true);
            }
        }
        if (PlayerManager.instance.getNumLocalPlayers() <= 0)
        {
            JukeBox.fadeAllMusicToDestroy(NUM_FRAME_TO_BLACK);
            EffectFlashColorFadeIn.create(0x0, NUM_FRAME_TO_BLACK, new Callback(goToDemo));
        }

    }

    private void goToDemo()
    {
        LogicUnloadAllAssetsForModelSong.UnloadAllAssetsSync(m_levelLogic.modelSong);

        DemoLevelScene.startRandomDemoLevel();
        EffectFlashColor effect = EffectFlashColor.create(0x0, NUM_FRAME_TO_BLACK);
        effect.start();
    }

    public static void addToActor(ActorNormalLevelLogic pLevelLogic)
    {
        pLevelLogic.addComponent(new LogicGoToDemoWhenInactive(pLevelLogic));
    }
}
