/// <summary>
/// Bundles the shape, target node, landing callback and drop order that HelicoTryToEnter passes to
/// dropHero for each friend.
/// </summary>
public class MetaHelicoDropHeroParam  
{
    public ModelPlayerShape playerShape;
    public MetaMapNode node;
    public Callback c;
    public int heroId;

    public MetaHelicoDropHeroParam(ModelPlayerShape pPlayerShape, MetaMapNode pNode, Callback pCallback, int pHeroId)
	{
        playerShape = pPlayerShape;
        node = pNode;
        c = pCallback;
        heroId = pHeroId;
    }
}
