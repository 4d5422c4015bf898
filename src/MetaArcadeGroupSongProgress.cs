/*
 * Tracks arcade results for every song in ModelStoryCheckpointEnum.ALL_MULTI at one difficulty.
 * The constructor makes one MetaArcadeSongProgress per entry and keeps them in that order. encode
 * and decode save each entry under a key built from its list index. getSongProgressFromOnModel
 * finds an entry by song id, and the counting methods walk the whole list.
 */
using System.Collections;

public class MetaArcadeGroupSongProgress
{
	public ModelGameDifficulty modelDiff;
	/// <summary>
	/// Order matches ALL_MULTI, and the save keys depend on it, so reordering that list moves saved
	/// ranks to other songs.
	/// </summary>
	public VectorFlash<MetaArcadeSongProgress> songProgress = new VectorFlash<MetaArcadeSongProgress>();
	public MetaArcadeGroupSongProgress(ModelGameDifficulty pModelDiff)
	{
		this.modelDiff = pModelDiff;

		for (var i = 0; i < ModelStoryCheckpointEnum.ALL_MULTI.length; i++)
		{
			var modelSong = ModelStoryCheckpointEnum.ALL_MULTI[i];
			MetaArcadeSongProgress arcadeCompl = new MetaArcadeSongProgress(modelSong);
			songProgress.push(arcadeCompl);
		}
	}

    public void clear()
    {
		for (var i = 0; i < this.songProgress.length; i++)
		{
			var song = songProgress[i];
			song.clear();
		}
    }

	public Hashtable encode()
	{
		Hashtable saveData = new Hashtable();
		for (int i = 0; i < songProgress.length; i++)
		{
			MetaArcadeSongProgress p = songProgress[i];
			saveData["songProgress" + i] = p.encode();
		}
		return saveData;
	}

    public void decode(Hashtable obj)
    {
		if (obj == null)
		{
			return;
		}

		// Entries with no key in the save keep their current rank.
		for (var i = 0; i < songProgress.length; i++)
		{
			var song = songProgress[i];
			if (obj.ContainsKey("songProgress" + i))
			{
				song.decode((Hashtable)obj["songProgress" + i]);
			}
		}
    }
	public MetaArcadeSongProgress getSongProgressFromOnModel(ModelStoryCheckpoint model)
    {
		// Returns the shared NULL entry instead of null, so callers can chain calls without a null
		// check.
		if (model == null)
			return MetaArcadeSongProgress.NULL;

		for (int i = 0; i < songProgress.length; i++)
		{
			MetaArcadeSongProgress s = songProgress[i];
			if (s.modelSong.id == model.id)
			{
				return s;
			}
		}
		return MetaArcadeSongProgress.NULL;
	}

	public float GetAllSongsCompletion()
	{
		// Each song adds 0 or 1 point against 3 per song, e.g. 6 songs with 3 completed give 3 /
		// 18 * 100 = 16.67, shown by getPrctCompletionStr as "16%".
		float maxPoints = this.songProgress.length * 3;
		float points = 0;
		for (int i = 0; i < this.songProgress.length; ++i)
		{
			MetaArcadeSongProgress arcadeCompl = this.songProgress[i];
			points += arcadeCompl.getPrctCompletion();
		}
		return points / maxPoints * 100;
	}
	internal int getNumRankEqualOrHigher(ModelRank modelRank)
	{
		int n = 0;
		for (int i = 0; i < this.songProgress.length; ++i)
		{
			MetaArcadeSongProgress arcadeCompl = this.songProgress[i];
			if (arcadeCompl.modelRank.isHigherOrEqual(modelRank))
            {
				n++;
            }
		}
		return n;
	}
	public string getPrctCompletionStr()
	{
		return MathFlash.floorInt(GetAllSongsCompletion()) + "%";
	}
}
