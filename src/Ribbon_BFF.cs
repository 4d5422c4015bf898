/// <summary>
/// Tracks mutual rescues between the checked player and each other player, completing once some
/// player has both rescued the checked player and been rescued by them at least twice. It
/// subscribes to resurrection events on the shared hub, updates a per-player tally in the handler,
/// and evaluates the tallies in CheckCompletion; Clear starts a fresh tally.
/// </summary>
public class Ribbon_BFF : RibbonBase
{

    /// <summary>
    /// One tally per possible partner, matched to events by the player it refers to.
    /// </summary>
    private class FriendRescue
    {
        public ModelPlayer modelPlayer;
        public int numTimeIRescuedHim;
        public int numTimeHeRescuedMe;

        public FriendRescue(ModelPlayer i_ModelPlayer)
        {
            this.modelPlayer = i_ModelPlayer;
            this.numTimeIRescuedHim = 0;
            this.numTimeHeRescuedMe = 0;
        }
    }

    private System.Collections.Generic.List<FriendRescue> allFriendRescue;

    public Ribbon_BFF(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
        // Fixed entries for all four player slots, including the checked player's own slot.
        this.allFriendRescue = new System.Collections.Generic.List<FriendRescue>()
        {
            new FriendRescue(ModelPlayerEnum.PLAYER_1),
            new FriendRescue(ModelPlayerEnum.PLAYER_2),
            new FriendRescue(ModelPlayerEnum.PLAYER_3),
            new FriendRescue(ModelPlayerEnum.PLAYER_4)
        };
    }

    public override void Clear()
    {
        this.isCompleted = false;
        this.allFriendRescue = new System.Collections.Generic.List<FriendRescue>()
        {
            new FriendRescue(ModelPlayerEnum.PLAYER_1),
            new FriendRescue(ModelPlayerEnum.PLAYER_2),
            new FriendRescue(ModelPlayerEnum.PLAYER_3),
            new FriendRescue(ModelPlayerEnum.PLAYER_4)
        };
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback += this.ResurectPlayerCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.ResurectPlayerCallback -= this.ResurectPlayerCallback;
    }

    public override void CheckCompletion()
    {
        base.CheckCompletion();
        // Once set, isCompleted stays true here even if later checks fail, and only Clear resets
        // it. Example: two rescues each way with one player completes the ribbon, three one way
        // and one the other does not.
        for(int i = 0; i < allFriendRescue.Count; i++)
        {
            FriendRescue lFriendRescue = allFriendRescue[i];
            if (lFriendRescue.numTimeHeRescuedMe >= 2 && lFriendRescue.numTimeIRescuedHim >= 2)
            {
                this.isCompleted = true;
            }
        }
    }

    private void ResurectPlayerCallback(ModelPlayer pModelPlayer, ModelPlayer pFriendRescue, float px, float py)
    {
        // If the checked player is the rescuer, credit the rescued player's entry; otherwise, if
        // they were the one rescued, credit the rescuer's entry; rescues between two other players
        // change nothing.
        if (modelPlayerToCheck.isEquals(pModelPlayer))
        {
            for(int i = 0; i < allFriendRescue.Count; i++)
            {
                FriendRescue lFriendRescue = allFriendRescue[i];
                if (lFriendRescue.modelPlayer.isEquals(pFriendRescue))
                {
                    lFriendRescue.numTimeIRescuedHim += 1;
                }
            }
        }
        else if (modelPlayerToCheck.isEquals(pFriendRescue))
        {
            for (int i = 0; i < allFriendRescue.Count; i++)
            {
                FriendRescue lFriendRescue = allFriendRescue[i];
                if (lFriendRescue.modelPlayer.isEquals(pModelPlayer))
                {
                    lFriendRescue.numTimeHeRescuedMe += 1;
                }
            }
        }
    }
}
