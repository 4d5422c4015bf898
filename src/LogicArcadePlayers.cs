
/// <summary>
/// Arcade player handling: in playlists a dead hero follows normal death handling, while party mode
/// destroys the hero and spawns a party-mode ghost. isPartyMode exposes the level's flag.
/// </summary>
public class LogicArcadePlayers : LogicPlayersNormalLevel
{
    private ActorArcadeLevelLogic actorArcadeLevelLogic;

    public LogicArcadePlayers(ActorArcadeLevelLogic actorArcadeLevelLogic)
        : base(actorArcadeLevelLogic)
    {
        this.actorArcadeLevelLogic = actorArcadeLevelLogic;
    }

    public override void heroDead(Hero h) {
        if (!actorArcadeLevelLogic.isParty) {
            base.heroDead(h);
        }
        else {
            // Destroy hero
            h.destroy();
            // Create ghost
            HeroGhost g = createGhost(h);
            g.setForPartyMode();
        }
    }

    protected override bool isPartyMode()
    {
        return actorArcadeLevelLogic.isParty;
    }
}
