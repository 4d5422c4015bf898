/*
 * Holds one player's end-of-level result: the ribbons earned, the rank and its rank ribbon, the
 * player, and how that player's reward is applied. Ribbons enter through addRibbon and its
 * local-only variants, which ignore a null player and any ribbon whose model is already held. The
 * rank is raised through setRankAndDifficulty and joins the list only through addRankRibbonInList.
 * SortAllRibbons orders the list, trims it to MAX_RIBBON and reports the count to
 * MetaGameProgress, and applyAllBPToProgress sums each ribbon's BP and credits it by reward type,
 * so the order of these calls decides what is credited.
 */
using System.Collections.Generic;
using UnityEngine;

public class MetaBeatPointsResultPlayer
{
    /// <summary>
    /// Shared empty result used instead of a null reference; its modelPlayer is
    /// ModelPlayerEnum.NULL, so isNull() is true and addRibbon ignores it.
    /// </summary>
    public static MetaBeatPointsResultPlayer NULL = new MetaBeatPointsResultPlayer();
    /// <summary>
    /// Cap applied only by SortAllRibbons; until then the list may hold more ribbons than this.
    /// </summary>
    public static int MAX_RIBBON = 3;

    public uint bpWhenStartedLevel;

    public VectorFlash<MetaRibbon> listRibbons = new VectorFlash<MetaRibbon>();
    /// <summary>
    /// Starts as ModelRankEnum.NULL, so hasARank is false until a rank is set; clear and
    /// clearRibbons set RANK_C, not NULL, so hasARank is true after either.
    /// </summary>
    public ModelRank modelRank = ModelRankEnum.NULL;
    public MetaRibbon metaRibbonRank = MetaRibbon.NULL;

    public ModelPlayer modelPlayer = ModelPlayerEnum.NULL;

    /// <summary>
    /// Defaults to local guest, which addRibbonIfLocalNotGuest rejects and applyAllBPToProgress
    /// credits to both bank and account.
    /// </summary>
    public ModelPlayerRewardType modelPlayerRewardType = ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST;

    public string playerName = string.Empty;

    internal bool hasARank()
    {
        if (modelRank.isNull)
        {
            return false;
        }
        return true;
    }

    internal void clear()
    {
        this.modelPlayer = ModelPlayerEnum.NULL;
        this.listRibbons.clear();
        // Rank goes back to RANK_C while metaRibbonRank and bpWhenStartedLevel keep their previous
        // values.
        this.modelRank = ModelRankEnum.RANK_C;
        this.modelPlayerRewardType = ModelPlayerRewardTypeEnum.LOCAL_PLAYER_GUEST;
        playerName = string.Empty;
    }

    /// <summary>
    /// An index outside 0..length-1, negative included, yields MetaRibbon.NULL instead of throwing.
    /// </summary>
    internal MetaRibbon getRibbon(int i)
    {
        if (i < 0)
        {
            return MetaRibbon.NULL;
        }
        if (i >= this.listRibbons.length)
        {
           return  MetaRibbon.NULL;
        }
        return this.listRibbons[i];

    }

    internal void setRankAndDifficulty(ModelRank pModelRank, ModelGameDifficulty modelGameDiff)
    {
        // When the held rank's isHigher reports true for the new rank, nothing changes. Otherwise
        // the rank is replaced and its ribbon rebuilt at the new difficulty.
        if (modelRank.isHigher(pModelRank))
        {
            return;
        }
        this.modelRank = pModelRank;
        // The rank ribbon is kept apart from listRibbons and only added to it by
        // addRankRibbonInList.
        this.metaRibbonRank = MetaRibbon.createRankRibbonWithDiff(pModelRank, modelGameDiff);
    }

    internal bool isNull()
    {
        return this.modelPlayer.isNull;
    }

    internal void addRibbon(MetaRibbon metaRibbon)
    {
        if (isNull())
        {
            return;
        }
        
        // Duplicates are judged by ribbon model, so the same ribbon at another difficulty is still
        // refused.
        if (hasRibbon(metaRibbon.modelRibbon))
        {
            return;
        }

        // addIfNotIn also rejects the very same instance.
        listRibbons.addIfNotIn(metaRibbon);
    }

    internal void addRibbonIfLocal(MetaRibbon metaRibbon)
    {
        // Online players get no ribbon here; both local types pass through to addRibbon.
        if (this.modelPlayerRewardType.isOnline())
        {
            return;
        }
        addRibbon(metaRibbon);
    }


    internal void clearRibbons()
    {
        this.listRibbons.clear();
        this.modelRank = ModelRankEnum.RANK_C;
    }

    internal void addRibbonIfLocalNotGuest(MetaRibbon metaRibbon)
    {
        if (this.modelPlayerRewardType.isOnline())
        {
            return;
        }
        if (this.modelPlayerRewardType.isLocalGuest())
        {
            return;
        }

        addRibbon(metaRibbon);
    }

    /// <summary>
    /// Sums each ribbon's getBpRibbon, which is already scaled by that ribbon's difficulty; an
    /// empty list gives 0.
    /// </summary>
    internal uint getBPTotal()
    {
        uint bpResult = 0;
        for (int i = 0; i < listRibbons.length; i++)
        {
            bpResult += listRibbons[i].getBpRibbon();
        }
        return bpResult;
    }

    public string getPlayerName()
    {
        return this.playerName;
    }

    /// <summary>
    /// Appends without clearing output, so ribbons of several players can be gathered into one
    /// vector.
    /// </summary>
    internal VectorFlash<MetaRibbon> appendAllRibbons(VectorFlash<MetaRibbon> output)
    {
        output.pushAll(this.listRibbons);

        return output;
    }

    internal bool isPlayingAndDoesNotHaveRibbon(ModelRibbon modelRibbon)
    {
        if (isNull())
        {
            return false;
        }

        if (this.hasRibbon(modelRibbon))
        {
            return false;
        }

        return true;
    }

    public bool hasRibbon(ModelRibbon modelRibbon)
    {
        for (int i = 0; i < this.listRibbons.length; i++)
        {
            if (this.listRibbons[i].modelRibbon.isEquals(modelRibbon))
            {
                return true;
            }
        }
        return false;
    }

    public bool hasAnyRibbon()
    {
        return this.listRibbons.length > 0;
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift entries not yet visited; every matching entry is
    /// removed.
    /// </summary>
    public void removeRibbon(ModelRibbon modelRibbon)
    {
        for (int i = this.listRibbons.length - 1; i >= 0; i--)
        {
            if (this.listRibbons[i].modelRibbon.isEquals(modelRibbon))
            {
                this.listRibbons.RemoveAt(i);
            }
        }
    }

    internal int getNumRibbon()
    {
        return this.listRibbons.length;
    }

    /// <summary>
    /// Keeps whatever output already holds and appends the team-bonus ribbons in list order.
    /// </summary>
    public VectorFlash<MetaRibbon> appendRibbonTeamBonusOnly(VectorFlash<MetaRibbon> output)
    {
        for (int i = 0; i < this.listRibbons.length; i++)
        {
            if (this.listRibbons[i].isTeamBonus())
            {
                output.push(this.listRibbons[i]);
            }
        }
        return output;
    }

    /// <summary>
    /// Unlike appendRibbonTeamBonusOnly, this clears output first and keeps only the non-team-bonus
    /// ribbons.
    /// </summary>
    public VectorFlash<MetaRibbon> getRibbonIndividualBonusOnly(VectorFlash<MetaRibbon> output)
    {
        output.clear();
        for (int i = 0; i < this.listRibbons.length; i++)
        {
            if (this.listRibbons[i].isTeamBonus())
            {
                continue;
            }

            output.push(this.listRibbons[i]);
        }
        return output;
    }

    /// <summary>
    /// Nothing is credited for a null player. LOCAL_PLAYER credits the account only,
    /// LOCAL_PLAYER_GUEST credits bank and account, and online or NULL types fall through both
    /// branches and credit nothing.
    /// </summary>
    internal void applyAllBPToProgress()
    {
        if (isNull())
        {
            return;
        }
        if (this.modelPlayerRewardType.hasToApplyBPToAccountOnly())
        {
            MetaGameProgress.instance.addBPToPlayerOnly(getBPTotal());
        }
        else if (this.modelPlayerRewardType.hasToApplyBPToBankAndAccount())
        {
            MetaGameProgress.instance.addBPToPlayerAndBank(getBPTotal());
        }
    }

    /// <summary>
    /// One byte per ribbon, the ribbon id, in the current list order.
    /// </summary>
    internal List<byte> getListRibbonBytes()
    {
        List<byte> result = new List<byte>();
        for (int i = 0; i < this.listRibbons.length; i++)
        {
            result.Add(this.listRibbons[i].modelRibbon.ribbonId);
        }
        return result;
    }

    internal byte getRankByte()
    {
        return this.modelRank.nId;
    }

    public void DEBUG_TraceRibbonList(string prefix)
    {
        for (int i = 0; i < this.listRibbons.length; i++)
        {
            DEBUG_TraceRibbonWithText(prefix, modelPlayer, this.listRibbons[i].modelRibbon);
         }
    }

    public void DEBUG_TraceRibbonWithText(string prefix, ModelPlayer modelPlayer, ModelRibbon modelRibbon)
    {
        Debug.Log(prefix + " : " + modelPlayer.id + " _ " + modelRibbon.id);
    }

    /// <summary>
    /// Goes through addRibbon's checks, so it does nothing for a null player or when the rank
    /// ribbon's model is already listed.
    /// </summary>
    internal void addRankRibbonInList()
    {
        addRibbon(this.metaRibbonRank);
    }

    /// <summary>
    /// If the player holds the late-to-the-party ribbon, every other ribbon is dropped, rank ribbon
    /// included, the rank is forced to RANK_C and its ribbon is rebuilt for pGameDiff. Example:
    /// [late, rank, combo] becomes [late].
    /// </summary>
    public void CheckLateToPartyRibbon(ModelGameDifficulty pGameDiff)
    {
        if(hasRibbon(ModelRibbonEnum.RIBBON_LATE_TO_THE_PARTY))
        {
            for (int i = this.listRibbons.length - 1; i >= 0; i--)
            {
                if (!this.listRibbons[i].modelRibbon.isEquals(ModelRibbonEnum.RIBBON_LATE_TO_THE_PARTY))
                {
                    this.listRibbons.RemoveAt(i);
                }
            }
            this.modelRank = ModelRankEnum.RANK_C;
            this.metaRibbonRank = MetaRibbon.createRankRibbonWithDiff(this.modelRank, pGameDiff);
        }
    }

    /// <summary>
    /// Orders ribbons by id, then by experience descending, then moves team-bonus ribbons ahead of
    /// individual ones, keeps the first MAX_RIBBON and reports the kept count to MetaGameProgress.
    /// </summary>
    public void SortAllRibbons()
    {
        if (listRibbons != null)
        {
            listRibbons.sort(SortRibbonID);
            listRibbons.sort(SortExp);

            // Bubble pass: each sweep swaps an individual ribbon with a team-bonus ribbon right
            // after it, so the order inside each group is kept. Example: [I1, T1, I2, T2] becomes
            // [T1, I1, T2, I2], then [T1, T2, I1, I2].
            for (int x = 0; x < listRibbons.length; ++x)
            {
                for (int y = 0; y < listRibbons.length - 1; ++y)
                {
                    if (!listRibbons[y].isTeamBonus() && listRibbons[y + 1].isTeamBonus())
                    {
                        MetaRibbon temp = listRibbons[y];
                        listRibbons[y] = listRibbons[y + 1];
                        listRibbons[y + 1] = temp;
                    }
                }
            }

            // splice drops everything from index MAX_RIBBON on. With 5 ribbons and a cap of 3 it
            // removes 2, leaving the first three after sorting.
            while (listRibbons.length > MAX_RIBBON)
            {
                listRibbons.splice(MAX_RIBBON, (listRibbons.length - MAX_RIBBON));
            }
            MetaGameProgress.instance.addRibbon(listRibbons.length);
        }
    }

    /// <summary>
    /// Ascending ribbonId.
    /// </summary>
    private int SortRibbonID(MetaRibbon a, MetaRibbon b)
    {
        if (a.modelRibbon.ribbonId < b.modelRibbon.ribbonId)
        {
            return -1;
        }
        if (a.modelRibbon.ribbonId > b.modelRibbon.ribbonId)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Descending ribbonExp: the larger experience returns -1 and comes first.
    /// </summary>
    private int SortExp(MetaRibbon a, MetaRibbon b)
    {
        if (a.modelRibbon.ribbonExp < b.modelRibbon.ribbonExp)
        {
            return 1;
        }
        if (a.modelRibbon.ribbonExp > b.modelRibbon.ribbonExp)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// Comparator that places team-bonus ribbons after individual ones and treats two ribbons of
    /// the same kind as equal.
    /// </summary>
    private int SortTeamBonus(MetaRibbon a, MetaRibbon b)
    {
        if (a.modelRibbon.isTeamBonus && !b.modelRibbon.isTeamBonus)
        {
            return 1;
        }
        if (b.modelRibbon.isTeamBonus && !a.modelRibbon.isTeamBonus)
        {
            return -1;
        }
        return 0;
    }
}
