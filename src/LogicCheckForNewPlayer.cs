/// <summary>
/// Watches for controllers joining during a level and adds the matching hero, optionally behind a
/// new-player cinematic that pauses the game. update counts down the cooldown between cinematics,
/// runs the one-time promo auto-join, and then polls for a Start or A press. Each accepted join
/// records modelPlayerAdded, which addPlayer then resurrects. The cinematic path pauses the
/// managers and resumes through either backToGame or onNewPlayerAded.
/// </summary>
public class LogicCheckForNewPlayer : ActorComponent
{
    public static bool DEBUG_NO_ANIM = false;

    /// <summary>
    /// Music position captured when a join is accepted; it is used to resync the music and enemy
    /// spawning after the cinematic.
    /// </summary>
    public float positionWhenAdded;

    /// <summary>
    /// Seconds left before another cinematic may play; addPlayerWithCinematic sets it to 10.
    /// </summary>
    private float delayBetweenNewPlayers;

    public ModelPlayer modelPlayerAdded;

    /// <summary>
    /// start resets this to false, so cinematics only play if something enables it after start.
    /// </summary>
    public bool playCinematicOnAdd;

    public ActorNormalLevelLogic actorNormalGame;

    private bool initPromo;

    private float counter;

    public Callback onNewPlayer;

    public LogicCheckForNewPlayer(ActorNormalLevelLogic pActorNormalGame)
    {
        actorNormalGame = pActorNormalGame;
        delayBetweenNewPlayers = 0f;
        // Promo builds on the PROMO_1 checkpoint auto-join players two seconds after the level
        // begins.
        if (VersionInfo.promoAI && actorNormalGame.metaLevelProgress.modelSong.isEquals(ModelStoryCheckpointEnum.PROMO_1))
        {
            initPromo = true;
            counter = 2f;
        }
    }

    public override void start()
    {
        base.start();
        playCinematicOnAdd = false;
    }

    public override void update()
    {
        base.update();
        if (delayBetweenNewPlayers > 0f)
        {
            delayBetweenNewPlayers -= UnityEngine.Time.deltaTime;
        }
        if (initPromo)
        {
            counter -= UnityEngine.Time.deltaTime;
            if (counter <= 0f)
            {
                // With int bounds, Range excludes the upper value, so between 1 and 3 players are
                // added.
                int _nPlayers = UnityEngine.Random.Range(1, 4);
                for (int i = 0; i < _nPlayers; i++)
                {
                    int _controllerId = InputManager.GetNextUnassignedController();
                    // A missing free controller skips that pass, and the loop stops entirely once
                    // no player slot is left.
                    if (_controllerId != -1)
                    {
                        MetaPlayer newPlayer = PlayerManager.instance.assignControllerToNextPlayer(_controllerId);
                        if (newPlayer == null)
                        {
                            break;
                        }
                        modelPlayerAdded = newPlayer.modelPlayer;
                        // Promo joins skip both the duplicate check and the cinematic.
                        addPlayer();
                    }
                }
                initPromo = false;
            }
        }
        int _controllerActivated = InputManager.newPlayerWantsToJoinWithStartOrAButton();
        if (_controllerActivated != -1)
        {
            // The controller is assigned before the duplicate check, so a rejected join only
            // clears modelPlayerAdded and leaves the assignment in place.
            MetaPlayer newPlayer = PlayerManager.instance.assignControllerToNextPlayer(_controllerActivated);
            if (newPlayer == null)
            {
                return;
            }
            modelPlayerAdded = newPlayer.modelPlayer;
            if (alreadyExist(newPlayer.modelPlayer))
            {
                modelPlayerAdded = null;
                return;
            }
            if (playCinematicOnAdd && CanShowCinematic())
            {
                positionWhenAdded = actorNormalGame.music.sfxViewDynamic.position;
                // Joins during the cooldown, or with DEBUG_NO_ANIM set, still record the music
                // position but add the hero immediately.
                if (DEBUG_NO_ANIM || delayBetweenNewPlayers > 0f)
                {
                    addPlayer();
                }
                else
                {
                    addPlayerWithCinematic();
                }
            }
            else
            {
                addPlayer();
            }
        }
    }

    /// <summary>
    /// A cinematic needs a song that has a model, and no challenge result screen may be open.
    /// </summary>
    private bool CanShowCinematic()
    {
        if (actorNormalGame.metaSong == null)
        {
            return false;
        }
        if (actorNormalGame.metaSong.modelSong == null)
        {
            return false;
        }
        if (UIBase.manager.getFirst(typeof(UI_ChallengeResultBase)) != null)
        {
            return false;
        }
        return true;
    }

    private bool alreadyExist(ModelPlayer modelPlayer)
    {
        // A hero already present for this player marks the join as a duplicate.
        Hero _heroPlayer = actorNormalGame.logicPlayers.getPlayer(modelPlayer);
        if (_heroPlayer == null)
        {
            return false;
        }
        return true;
    }

    private void addPlayerWithCinematic()
    {
        // Starts the 10-second cooldown, so joins within that time skip the cinematic.
        delayBetweenNewPlayers = 10f;
        UI_NewPlayer uI_NewPlayer = new UI_NewPlayer(modelPlayerAdded, actorNormalGame.music);
        uI_NewPlayer.callbackOnEnd = new Callback(backToGame);
        uI_NewPlayer.callbackOnAddedNewPlayer = new Callback(onNewPlayerAded);
        // Re-applies the music position recorded at join time after the UI has been created.
        actorNormalGame.music.sfxViewDynamic.position = positionWhenAdded;
        pauseGame(pAndroid: true);
    }

    /// <summary>
    /// The cinematic ended without adding a player: resume the game and restore normal music
    /// playback and game speed.
    /// </summary>
    private void backToGame()
    {
        pauseGame(pAndroid: false);
        actorNormalGame.music.sfxViewDynamic.playbackSpeed = 1f;
        GameSpeed.speed = 1f;
    }

    /// <summary>
    /// The cinematic reached the add point: resume, resurrect the hero, then move enemy spawning
    /// back to the recorded music position.
    /// </summary>
    private void onNewPlayerAded()
    {
        pauseGame(pAndroid: false);
        addPlayer();
        actorNormalGame.logicEnemyCreator.putMusicTo(positionWhenAdded);
    }

    private void addPlayer()
    {
        // resurrectPlayer may return null, and onNewPlayer still fires in that case.
        Hero _heroPlayer = actorNormalGame.logicPlayers.resurrectPlayer(modelPlayerAdded);
        if (_heroPlayer != null)
        {
            _heroPlayer.start();
            _heroPlayer.heroRenderer.respawnAnim();
        }
        if (onNewPlayer != null)
        {
            onNewPlayer.call();
        }
    }

    /// <summary>
    /// True blocks hero control and disables every scene manager. False reverses both and also
    /// calls the scene's pause with false, which a pausing call does not do.
    /// </summary>
    private void pauseGame(bool pAndroid)
    {
        HeroControl.PAUSE_CONTROL = pAndroid;
        MainGame.instance.gameSceneManager.gameScene.heroManager.enableAll(!pAndroid);
        MainGame.instance.gameSceneManager.gameScene.enemyManager.enableAll(!pAndroid);
        MainGame.instance.gameSceneManager.gameScene.itemManager.enableAll(!pAndroid);
        MainGame.instance.gameSceneManager.gameScene.fxManager.enableAll(!pAndroid);
        MainGame.instance.gameSceneManager.gameScene.logicManager.enableAll(!pAndroid);
        if (!pAndroid)
        {
            MainGame.instance.gameSceneManager.gameScene.pause(pAndroid);
        }
    }
}
