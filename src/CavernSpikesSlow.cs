// The game's slow cave spikes: a short row of cave spikes at a chosen place on one side.
using Assets.Plugins.jalvelix.jalvelixEngine.animation;

public class CavernSpikesSlow : CavernSpikes
{
    public CavernSpikesSlow() : base()
    {
        renderComponent.setAnim(ModelFlashAnimationEnum.ENEMY_CAVERN_SPIKES_SLOW_ANIM);
        length = 300f;
    }

    public override void setRandomPos()
    {
        modelSide.setPosOfActorRandomAwayFromBound(this, 150);
        modelSide.setToCamEdge(this);
    }

    public static new CavernSpikesSlow create()
    {
        return new CavernSpikesSlow();
    }
}
