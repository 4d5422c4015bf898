/// <summary>
/// Derives the main menu party level from the ordered party requirements once story mode is
/// completed, along with the menu states that depend on that level.
/// </summary>
public class MetaMainMenuProgress
{
    public MetaMainMenuProgress()
    {
    }

    public bool shouldShowAfter()
    {
		return this.getPartyLvl() >= 1;
    }
    public bool canShowUnlockAnim()
    {
        if (MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode)
        {
			return true;
        }
		return false;
    }

	public int getProgressFrame()
    {
		// Counts satisfied requirements even before story completion, plus one for the frame
		// number.
		return this.getNumRequimentSatisfied() + 1;
    }

    public int getPartyLvl()
    {
        if (!MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode)
        {
			return 0;
        }
		return this.getNumRequimentSatisfied();
    }

	internal string getPartyLvlStr()
	{
		string msg = TextFactory.AUTO_NEXT_UNLOCK_0.getText();
		// Shows the next level, e.g. party level 3 gives 4.
		msg = msg.myReplace("[x]", (this.getPartyLvl() +1).ToString());
		return msg;
	}

    public ModelRequirement getNewlyUnlockedRequirement()
    {
		return ModelRequirementPartyEnum.getFromIndex(getPartyLvl()-1);
	}
	public ModelRequirement getNextRequirement()
    {
		return ModelRequirementPartyEnum.getFromIndex(getPartyLvl());
    }

    /// <summary>
    /// Stops at the first unsatisfied requirement, so only a leading run counts: satisfied,
    /// satisfied, unsatisfied, satisfied gives 2.
    /// </summary>
    private int getNumRequimentSatisfied()
    {
		int n = 0;
		for (int i = 0; i < ModelRequirementPartyEnum.ALL.length; i++)
		{
			var model = ModelRequirementPartyEnum.ALL[i];
			if (!model.isSatisfied())
			{
				break;
			}
			n++;
		}
		return n;
    }

    public bool isMaxLvl()
    {
		return this.getPartyLvl() >= 10;
    }

	public bool canShowDJ()
    {

		if (!shouldShowAfter())
        {
			return false;
        }
		if (getPartyLvl() < 5)
        {
			return false;
		}
		return true;
    }
}
