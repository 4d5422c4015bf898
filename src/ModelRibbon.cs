/*
 * Holds a ribbon's id, its localized title and description, its XP reward and its team-bonus flag,
 * and reports whether it is the ribbon tied to a rank.
 */
using System;

public class ModelRibbon : ModelBase
{
    public byte ribbonId;
    TextInstance ribbonTitle;
    TextInstance ribbonDesc;

    public uint ribbonExp;
    public bool isTeamBonus;

    public ModelRibbon(string pId, byte pRibbonId, TextInstance pRibbonTitle, TextInstance pRibbonDesc, uint pRibbonExp, bool pIsTeamBonus) : base(pId)
    {
        ribbonId = pRibbonId;
        ribbonTitle = pRibbonTitle;
        ribbonDesc = pRibbonDesc;
        ribbonExp = pRibbonExp;
        isTeamBonus = pIsTeamBonus;
    }

    public String getTitle()
    {
        return ribbonTitle.getText();
    }

    public String getDesc()
    {
        return ribbonDesc.getText();
    }

    /// <summary>
    /// Scans every rank in ModelRankEnum.ALL and returns true at the first one whose ribbon
    /// isEquals this one. It returns false when none match or the list is empty.
    /// </summary>
    internal bool isRankRibbon()
    {
        for (int i = 0; i < ModelRankEnum.ALL.length; i++)
        {
            ModelRank currentRank = ModelRankEnum.ALL[i];
            if (currentRank.modelRibbon.isEquals(this))
            {
                return true;
            }
        }
        return false;
    }
}
