/*
 * Pairs a ribbon model with the game difficulty it was earned at, so its BP value scales with that
 * difficulty. The factory methods set the difficulty, while plain construction leaves it at
 * NORMAL.
 */
using UnityEngine;

public class MetaRibbon
{
    public static MetaRibbon NULL = new MetaRibbon(ModelRibbonEnum.NULL);

    public ModelRibbon modelRibbon;
    public ModelGameDifficulty modelDiff = ModelGameDifficultyEnum.NORMAL;

    public MetaRibbon(ModelRibbon pModelRibbon)
    {
        this.modelRibbon = pModelRibbon;
    }

    public bool isTeamBonus()
    {
        return this.modelRibbon.isTeamBonus;
    }

    /// <summary>
    /// BP is ribbonExp times the difficulty's bpMultiplier, rounded up through ceilInt. Example: 15
    /// exp at 1.5 gives 22.5, which becomes 23.
    /// </summary>
    public uint getBpRibbon()
    {
        float bp = this.modelRibbon.ribbonExp;
        bp *= this.modelDiff.bpMultiplier;
        return (uint)MathFlash.ceilInt(bp);
    }

    public bool isNull()
    {
        return this.modelRibbon.isNull;
    }

    internal static MetaRibbon createWithDiff(ModelRibbon modelRibbon, ModelGameDifficulty modelGameDiff)
    {
        return new MetaRibbon(modelRibbon){modelDiff=modelGameDiff};
    }

    /// <summary>
    /// Uses the rank's own ribbon model, so a rank ribbon is compared and deduplicated like any
    /// other ribbon.
    /// </summary>
    internal static MetaRibbon createRankRibbonWithDiff(ModelRank modelRank, ModelGameDifficulty modelGameDiff)
    {
        return new MetaRibbon(modelRank.modelRibbon){modelDiff=modelGameDiff};
    }
}
