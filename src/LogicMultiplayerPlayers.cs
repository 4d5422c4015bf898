/*
 * Keeps the roster of online heroes and adapts the hero lifecycle of LogicPlayersNormalLevel to a
 * shared session. Heroes of this client (metaClient.isMe) follow the base rules. Other clients'
 * heroes are spawned with local input, disconnect handling and enemy/item collisions turned off,
 * plus a HeroInputMultiplayer so network updates drive them. Resurrection is filtered by ownership
 * and by whether a hero's lobby flag matches this client's lobby state. Collecting a remote ghost
 * is broadcast with sendResurrectPlayer, and only the host runs the all-dead rewind check.
 */
using UnityEngine.Networking;

public class LogicMultiplayerPlayers : LogicPlayersNormalLevel
{
    public ActorMultiplayerLevelLogic actorMultiplayerGame;
    /// <summary>
    /// One entry per client and player id pair, local ones included; methods look entries up by
    /// ModelPlayer and treat null as "not an online player".
    /// </summary>
    public MetaMultiplayerHeroGroup onlineHeros = new MetaMultiplayerHeroGroup();

    public LogicMultiplayerPlayers(ActorMultiplayerLevelLogic pActorMultiplayerGame) : base(pActorMultiplayerGame)
    {
        actorMultiplayerGame = pActorMultiplayerGame;
    }

    /// <summary>
    /// The base teardown runs first, then the roster is emptied so no entry keeps pointing at
    /// heroes or ghosts of the finished level.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        onlineHeros.Clear();
    }


    /// <summary>
    /// Only this client's ghosts are collected during a resurrect-all; other clients' ghosts are
    /// left to their owners, whose resurrection arrives by packet.
    /// </summary>
    protected override void onCollectGhostFromResurrectAll(HeroGhost ghost)
    {
        MetaMultiplayerHero hero = onlineHeros.getFromModel(ghost.modelPlayer);
        if (hero.metaClient.isMe)
        {
            base.onCollectGhostFromResurrectAll(ghost);
        }
    }

    /// <summary>
    /// Only this client's heroes come back here: ghosts are cleared first, then any local hero
    /// still missing is resurrected. Remote heroes reappear through their update packets.
    /// </summary>
    public override void resurrectAllFromCheckPoint()
    {
        resurrectLocalGhost();
        resurrectLocalHero();
    }

    void resurrectLocalGhost()
    {
        ActorObjectManager ghostManager = MainGame.instance.gameSceneManager.gameScene.itemManager;
        // Every HeroGhost in the scene is destroyed whoever owns it; only this client's ghosts are
        // collected first, so their base collection logic runs.
        for (int i = 0; i < ghostManager.actorList.length; i++)
        {
            HeroGhost ghost = ghostManager.actorList[i] as HeroGhost;
            if (ghost == null)
                continue;

            MetaMultiplayerHero hero = onlineHeros.getFromModel(ghost.modelPlayer);
            if (hero != null && hero.metaClient.isMe)
            {
                onCollectGhostFromResurrectAll(ghost);
            }
            ghost.destroy();
        }
    }

    private void resurrectLocalHero()
    {
        for (int i = 0; i < onlineHeros.metas.length; i++)
        {
            MetaMultiplayerHero online = onlineHeros.metas[i];
            if (online.metaClient.isMe)
            {
                resurrectIfDead(online.modelPlayer);
            }
        }
    }

    public void KillAllOnlineHeroes()
    {
        for (int i = 0; i < onlineHeros.metas.length; i++)
        {
            MetaMultiplayerHero online = onlineHeros.metas[i];
            Hero hero = Hero.getHeroFromModelPlayer(online.modelPlayer);

            if (hero != null)
            {
                hero.heroCollisionWithEnemy.animDie();
                hero.destroy();
                online.hero = null;
            }
        }
    }

    /// <summary>
    /// Local players can always come back. Another client's player can come back only when its
    /// reported lobby flag equals this client's lobby state, so lobby heroes are not spawned into
    /// the level and the reverse.
    /// </summary>
    protected override bool isPlayerResurectable(ModelPlayer modelPlayer)
    {
        if (PlayerManager.instance.getFromModel(modelPlayer).modelPlayerType.isLocal())
        {
            return true;
        }

        MetaMultiplayerHero hero = onlineHeros.getFromModel(modelPlayer);
        if (hero != null && hero.isInLobby == actorMultiplayerGame.logicMultiplayerLobby.InLobby)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// After the base spawn, remote heroes on the same side of the lobby are added; resurrectIfDead
    /// keeps one already alive from being duplicated.
    /// </summary>
    public override void createHeroesAccordingToPlayers(bool invincibleFromRespawn, bool playRespawnAnim = false)
    {
        base.createHeroesAccordingToPlayers(invincibleFromRespawn, playRespawnAnim);

        for (int i = 0; i < onlineHeros.metas.length; i++)
        {
            MetaMultiplayerHero online = onlineHeros.metas[i];

            if (online.metaClient.isMe == false && online.isInLobby == actorMultiplayerGame.logicMultiplayerLobby.InLobby)
            {
                resurrectIfDead(online.modelPlayer);
            }
        }
    }

    /// <summary>
    /// Every ghost gets the out-of-screen callback; a remote hero's ghost is also linked to its
    /// roster entry and driven by HeroInputGhostMultiplayer.
    /// </summary>
    public override HeroGhost createGhost(Hero h)
    {
        HeroGhost ghost = base.createGhost(h);
        ghost.callbackOnOutOfScreen = new Callback<HeroGhost>(OnGhostOutOfScreen, ghost);

        MetaMultiplayerHero hero = onlineHeros.getFromModel(h.modelPlayer);
        if (hero != null && hero.metaClient != null && hero.metaClient.isMe == false)
        {
            hero.ghost = ghost;
            ghost.addComponent(new HeroInputGhostMultiplayer(hero));
        }

        return ghost;
    }

    void OnGhostOutOfScreen(HeroGhost ghost)
    {
        MetaMultiplayerHero hero = onlineHeros.getFromModel(ghost.modelPlayer);
        if (hero != null && hero.metaClient != null && hero.metaClient.isMe == false)
        {
            hero.ghost = null;
        }
    }

    Hero resurrectIfDead(ModelPlayer m)
    {
        Hero hero = Hero.getHeroFromModelPlayer(m);
        if (hero == null)
        {
            hero = resurrectPlayer(m);
        }
        return hero;
    }

    /// <summary>
    /// Heroes outside the roster are returned as the base made them. The getComponent check keeps a
    /// remote hero to one HeroInputMultiplayer when the same Hero is set up again.
    /// </summary>
    public override Hero resurrectPlayer(ModelPlayer modelPlayer)
    {
        Hero hero = base.resurrectPlayer(modelPlayer);

        MetaMultiplayerHero multiPlayer = onlineHeros.getFromModel(modelPlayer);
        if (multiPlayer == null)
            return hero;

        multiPlayer.hero = hero;
        if (multiPlayer.metaClient.isMe == false)
        {
            hero.heroDisconnect.enabled = false;
            hero.heroInputLocal.enabled = false;
            hero.heroRenderer.squashIdleAnimEnabled = false;
            hero.removeCollisionEnemy();
            hero.removeCollisionItem();

            HeroInputMultiplayer h = hero.getComponent<HeroInputMultiplayer>();
            if (h == null)
                hero.addComponent(new HeroInputMultiplayer(multiPlayer));
        }

        return hero;
    }

    /// <summary>
    /// Clients return false and follow the host's decision through the Rewind packet handled in
    /// LogicMultiplayerReceiveReliablePacket.
    /// </summary>
    protected override bool rewindIfAllHeroesDead()
    {
        if (actorMultiplayerGame.IsHost())
            return base.rewindIfAllHeroesDead();
        else
            return false;
    }

    /// <summary>
    /// When this client collects a remote hero's ghost, the ghost link is cleared and a
    /// ResurrectPlayer packet tells peers to collect the same ghost.
    /// </summary>
    public override void onCollectGhost(HeroGhost ghost)
    {
        base.onCollectGhost(ghost);
        MetaMultiplayerHero hero = onlineHeros.getFromModel(ghost.modelPlayer);
        if (hero == null)
            return;
        if (hero.metaClient == null)
            return;

        if (hero.metaClient.isMe == false)
        {
            hero.ghost = null;
            actorMultiplayerGame.logicMultiplayerSendEventPackets.sendResurrectPlayer(hero);
        }

    }

    /// <summary>
    /// Stacks online heroes 100 apart around the camera by roster index. With 3 heroes, totalHeight
    /// = 200 and h2 = 100, so indexes 0, 1, 2 land at camera.py - 100, camera.py and camera.py +
    /// 100.
    /// </summary>
    public override void placeHeroToOriginalPosition(Hero h)
    {
        MetaMultiplayerHero hero = onlineHeros.getFromModel(h.modelPlayer);
        if (hero == null)
            return;
        int index = onlineHeros.metas.IndexOf(hero);
        int length = onlineHeros.metas.length;
        if (length > 1)
        {
            int hp = 100;
            int totalHeight = (length - 1) * hp;
            int h2 = (totalHeight / (length - 1));
            h.py = CameraFlash.mainCamera.py + h2 * index - totalHeight * 0.5f;
        }
        else
        {
            h.py = CameraFlash.mainCamera.py; //start at cameraposition
        }
    }

    public MetaMultiplayerHero getOnlinePlayer(MultiplayerClient client, int playerId)
    {
        return onlineHeros.getOnlinePlayer(client, playerId);
    }

    public MetaMultiplayerHero getOnlinePlayerWithIds(ulong clientId, int playerId)
    {
        return onlineHeros.getOnlinePlayerWithIds(clientId, playerId);
    }

    public static LogicMultiplayerPlayers addToActor(ActorMultiplayerLevelLogic pActorMultiplayerGame)
    {
        LogicMultiplayerPlayers logic = new LogicMultiplayerPlayers(pActorMultiplayerGame);
        pActorMultiplayerGame.addComponent(logic);
        return logic;
    }

    /// <summary>
    /// An entry is created only when PlayerManager already has a MetaPlayer for that pair; repeat
    /// calls for a known pair do nothing.
    /// </summary>
    public void addPlayerIfNotIn(MultiplayerClient crntClient, int playerId)
    {
        MetaMultiplayerHero mPlayer = getOnlinePlayer(crntClient, playerId);
        if (mPlayer != null)
            return;

        MetaPlayer localPlayer = PlayerManager.instance.getFromClientIdAndPlayerId(crntClient.clientId, playerId);
        if (localPlayer != null)
        {
            onlineHeros.addPlayer(crntClient, playerId, localPlayer.modelPlayer);
        }
    }

    /// <summary>
    /// After players of departed clients are dropped, the all-dead check runs again because the
    /// remaining heroes may all be dead.
    /// </summary>
    public void removePlayerIfNotIn(VectorFlash<MultiplayerClient> clients)
    {
        onlineHeros.removePlayersIfClientNotIn(clients);
        rewindIfAllHeroesDead();
    }

    public void removePlayersFromClient(MultiplayerClient client)
    {
        onlineHeros.removeAllPlayerFromClient(client);
    }
}
