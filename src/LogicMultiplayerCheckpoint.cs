/// <summary>
/// Counts checkpoint progress in multiplayer only for heroes of this client: it scans the online
/// hero metas, skips any whose client is not this one or whose Hero object is missing, returns true
/// as soon as one reached the checkpoint, and returns false otherwise.
/// </summary>
public class LogicMultiplayerCheckpoint : LogicCheckPointCheck
{
    public ActorMultiplayerLevelLogic actorMultiplayer;

    public LogicMultiplayerCheckpoint(ActorMultiplayerLevelLogic pActorMultiplayer) : base(pActorMultiplayer)
    {
        actorMultiplayer = pActorMultiplayer;
    }

    public override bool hasAnyHeroReachCheckpoint(CheckPoint c)
    {
        VectorFlash<MetaMultiplayerHero> heroes = actorMultiplayer.logicMultiplayerPlayers.onlineHeros.metas;

        for (int i = 0; i < heroes.length; i++)
        {
            MetaMultiplayerHero hero = heroes[i];
            if (!hero.metaClient.isMe)
            {
                continue;
            }
            Hero realHero = Hero.getHeroFromModelPlayer(hero.modelPlayer);
            if (realHero == null)
            {
                continue;
            }
            if (hasHeroReachedCheckpoint(c, realHero))
            {
                return true;
            }
        }
        return false;
    }
}
