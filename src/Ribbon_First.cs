/*
 * Tracks how many checkpoints each of four player slots has reached and judges whether the checked
 * player is strictly ahead of all others. ActivateCallbacks attaches CheckPointReachedCallback,
 * which counts checkpoints only while at least two players are active. CheckCompletion compares
 * the stored counts on demand, and Clear zeroes them. DisableCallbacks must detach the same
 * handler to stop counting.
 */
using System.Collections.Generic;

public class Ribbon_First : RibbonBase
{
    private List<PlayerCheckpoint> allPlayerCheckpoint;

    public Ribbon_First(Hero pHero, ModelRibbon pModelRibbon) : base(pHero, pModelRibbon)
    {
        List<PlayerCheckpoint> list1;
        list1 = new List<PlayerCheckpoint>();
        allPlayerCheckpoint = list1;
        list1.Add(new PlayerCheckpoint(ModelPlayerEnum.PLAYER_1));
        allPlayerCheckpoint.Add(new PlayerCheckpoint(ModelPlayerEnum.PLAYER_2));
        allPlayerCheckpoint.Add(new PlayerCheckpoint(ModelPlayerEnum.PLAYER_3));
        allPlayerCheckpoint.Add(new PlayerCheckpoint(ModelPlayerEnum.PLAYER_4));
    }

    public override void Clear()
    {
        isCompleted = false;
        
        // Clear keeps the same four records and only zeroes their counts.
        if(allPlayerCheckpoint != null) 
            for(int cont = 0; cont < allPlayerCheckpoint.Count; cont++) allPlayerCheckpoint[cont].numCheckpoint = 0;
    }

    public override void ActivateCallbacks()
    {
        RegisterManager.instance.CheckPointReachedCallback += this.CheckPointReachedCallback;
    }

    public override void DisableCallbacks()
    {
        RegisterManager.instance.CheckPointReachedCallback -= this.CheckPointReachedCallback;
    }

    public override void CheckCompletion()
    {
        // First finds the checked player's count; if no slot matches, checkNum stays 0, and every
        // other slot (counts are never negative) then blocks completion.
        int checkNum = 0;

        for(int c = 0; c < allPlayerCheckpoint.Count; c++)
            if(allPlayerCheckpoint[c].modelPlayer.isEquals(modelPlayerToCheck))
                checkNum = allPlayerCheckpoint[c].numCheckpoint;

        bool isFirst = true;

        for (int c = 0; c < allPlayerCheckpoint.Count; c++)
        {
            PlayerCheckpoint playerInfo = allPlayerCheckpoint[c];

            if (!playerInfo.modelPlayer.isEquals(modelPlayerToCheck))
            {
                // Ties count against the checked player: counts 3 against 2, 3, 0 give isFirst
                // false because of the 3.
                if (playerInfo.numCheckpoint >= checkNum)
                {
                    isFirst = false;
                }
            }
        }
        isCompleted = isFirst;
    }

    void CheckPointReachedCallback(ModelPlayer pModelPlayer)
    {
        // In solo play nothing is counted, so all counts stay 0 and the tie rule leaves the ribbon
        // incomplete.
        if (PlayerManager.instance.getNumActivePlayers() >= 2)
        {
            for (int cont = 0; cont < allPlayerCheckpoint.Count; cont++)
            {
                PlayerCheckpoint playerInfo1 = allPlayerCheckpoint[cont];

                if (playerInfo1.modelPlayer.isEquals(pModelPlayer))
                    playerInfo1.numCheckpoint++;
            }
        }
    }

    private class PlayerCheckpoint
    {
        public ModelPlayer modelPlayer;
        public int numCheckpoint = 0;

        public PlayerCheckpoint(ModelPlayer i_ModelPlayer) { modelPlayer = i_ModelPlayer; }
    }
}
