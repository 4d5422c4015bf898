/*
 * Groups arcade progress by difficulty: the constructor builds one MetaArcadeGroupSongProgress
 * each for NORMAL, HARD and EXPERT, in that order, and also stores them in list. encode and decode
 * pass each group's data through under a fixed key, while the query methods search or sum across
 * list. getSongFromCurrentDifficulty reads the difficulty from the global
 * MetaGameProgress.instance.
 */
using System.Collections;

public class MetaArcadeProgress
{
    /// <summary>
    /// Reused on every encode, so the same Hashtable is returned each time with its three keys
    /// overwritten.
    /// </summary>
    private Hashtable saveData = new Hashtable();

    public MetaArcadeGroupSongProgress metaArcadeNormal;
    public MetaArcadeGroupSongProgress metaArcadeHard;
    public MetaArcadeGroupSongProgress metaArcadeExpert;
	public VectorFlash<MetaArcadeGroupSongProgress> list = new VectorFlash<MetaArcadeGroupSongProgress>();

    public MetaArcadeProgress()
	{
		this.metaArcadeNormal = this.create(ModelGameDifficultyEnum.NORMAL);
		this.metaArcadeHard = this.create(ModelGameDifficultyEnum.HARD);
		this.metaArcadeExpert = this.create(ModelGameDifficultyEnum.EXPERT);
	}

    public void clear()
    {
		for (int i = 0; i < list.length; i++)
		{
			list[i].clear();
		}
    }
    /// <summary>
    /// Adds the group to list as well as returning it; list order is creation order, which
    /// getHighestDiffCompletedForSong relies on.
    /// </summary>
    private MetaArcadeGroupSongProgress create(ModelGameDifficulty modelDiff)
	{
		MetaArcadeGroupSongProgress g = new MetaArcadeGroupSongProgress(modelDiff);
		list.push(g);
		return g;
	}

	public MetaArcadeGroupSongProgress getFromNormalDiff()
    {
		return getFromDiff(ModelGameDifficultyEnum.NORMAL);
    }
	
	public MetaArcadeGroupSongProgress getFromDiff(ModelGameDifficulty modelDiff)
    {
		// Matches with isEquals and returns null when no group has that difficulty.
		for (int i = 0; i < list.length; i++)
		{
			if (list[i].modelDiff.isEquals(modelDiff))
			{
				return list[i];
			}
		}
		return null;
    }

    public Hashtable encode()
	{
        saveData["metaArcadeNormal"] = metaArcadeNormal.encode();
        saveData["metaArcadeHard"] = metaArcadeHard.encode();
        saveData["metaArcadeExpert"] = metaArcadeExpert.encode();
        return saveData;
	}

    internal int getNumRankEqualOrHigher(ModelRank modelRank)
    {
		int n = 0;
		for (int i = 0; i < list.length; i++)
		{
			n += list[i].getNumRankEqualOrHigher(modelRank);
		}
		return n;
    }

    internal ModelGameDifficulty getHighestDiffCompletedForSong(ModelStoryCheckpoint modelSong)
	{
		// Walks list from the end, so EXPERT is checked before HARD and HARD before NORMAL, and
		// the first completed group is the highest.
		for (int i = list.length - 1; i >= 0; i--)
		{
			//if diff is completed
			if (list[i].getSongProgressFromOnModel(modelSong).isCompleted())
            {
				return list[i].modelDiff;
			}
		}
		return ModelGameDifficultyEnum.NULL;

	}

    public void decode(Hashtable loadData)
	{
		if (loadData == null)
		{
			return;
		}

		// A missing key leaves that group unchanged.
		if (loadData.ContainsKey("metaArcadeNormal"))
		{
			metaArcadeNormal.decode((Hashtable)loadData["metaArcadeNormal"]);
		}
		if (loadData.ContainsKey("metaArcadeHard"))
		{
			metaArcadeHard.decode((Hashtable)loadData["metaArcadeHard"]);
		}
		if (loadData.ContainsKey("metaArcadeExpert"))
		{
			metaArcadeExpert.decode((Hashtable)loadData["metaArcadeExpert"]);
		}
	}

    public void DEBUG_makefakeGame()
    {
		// Completes 30 random ALL_MULTI songs at NORMAL with random ranks; a song picked twice
		// keeps its better rank, since complete ignores a lower one.
		for (int i = 0; i < 30; i++)
		{
			var modelDiff = ModelGameDifficultyEnum.NORMAL;
			var rank = ModelRankEnum.ALL.pickRandom();
			var song = ModelStoryCheckpointEnum.ALL_MULTI.pickRandom();
			
			
			getFromDiff(modelDiff).getSongProgressFromOnModel(song).complete(rank);
		}
	}

    public void DEBUG_rankS_All()
    {
		var group = getFromDiff(ModelGameDifficultyEnum.NORMAL);
			
		for (int j = 0; j < group.songProgress.Length; j++)
		{
			group.songProgress[j].complete(ModelRankEnum.RANK_S);
		}
	}

    internal MetaArcadeSongProgress getSongFromCurrentDifficulty(ModelStoryCheckpoint modelSong)
    {
		var metaStoryGroup = this.getFromDiff(MetaGameProgress.instance.modelGameDifficulty);
		return metaStoryGroup.getSongProgressFromOnModel(modelSong);
	}
}
