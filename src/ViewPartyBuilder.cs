/// <summary>
/// Builds the party screen's three friend slots over friend2Mc, friend3Mc and friend4Mc and binds
/// them to players 2, 3 and 4. Player 1 gets no slot here.
/// </summary>
public class ViewPartyBuilder : ViewBase
{
    public MovieClip friend2Mc
    {
        get { return (MovieClip)visual.getChildByName("friend2Mc"); }
    }
    public MovieClip friend3Mc
    {
        get { return (MovieClip)visual.getChildByName("friend3Mc"); }
    }
    public MovieClip friend4Mc
    {
        get { return (MovieClip)visual.getChildByName("friend4Mc"); }
    }

    private ViewPartyBuilderFriend viewPartyBuilderFriend2;
    private ViewPartyBuilderFriend viewPartyBuilderFriend3;
    private ViewPartyBuilderFriend viewPartyBuilderFriend4;

    public ViewPartyBuilder(Actor pActor, DisplayObject pVisual)
                                                : base(pActor, pVisual)
    {
        this.viewPartyBuilderFriend2 = new ViewPartyBuilderFriend(this.screen,this.friend2Mc);
        this.viewPartyBuilderFriend3 = new ViewPartyBuilderFriend(this.screen,this.friend3Mc);
        this.viewPartyBuilderFriend4 = new ViewPartyBuilderFriend(this.screen,this.friend4Mc);
        // The models are assigned after construction. Each slot reads its model only in refresh,
        // so the slot text appears from the first refresh on.
        this.viewPartyBuilderFriend2.modelPlayer = ModelPlayerEnum.PLAYER_2;
        this.viewPartyBuilderFriend3.modelPlayer = ModelPlayerEnum.PLAYER_3;
        this.viewPartyBuilderFriend4.modelPlayer = ModelPlayerEnum.PLAYER_4;
    }
}
