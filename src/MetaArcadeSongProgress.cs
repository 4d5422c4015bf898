/*
 * Holds the best rank reached on one song in arcade mode and decides whether that song is
 * playable. The rank is saved by its id and restored through ModelRankEnum.getFromId. complete
 * never replaces it with a lower one. A shared NULL instance, built on
 * ModelStoryCheckpointEnum.NULL, stands in for songs that are not found.
 */
using System.Collections;

public class MetaArcadeSongProgress
{
	public ModelStoryCheckpoint modelSong;
	public ModelRank modelRank = ModelRankEnum.NULL;

	public static MetaArcadeSongProgress NULL = new MetaArcadeSongProgress(ModelStoryCheckpointEnum.NULL);
	public MetaArcadeSongProgress(ModelStoryCheckpoint pModelSong)
	{
		this.modelSong = pModelSong;
	}

	public void clear()
    {
		this.modelRank = ModelRankEnum.NULL;
    }

	public Hashtable encode()
	{
		return new Hashtable()
		{
			["modelCompletion"] = this.modelRank.id
		};

	}

	public void decode(Hashtable loadData)
	{
		if (loadData == null)
		{
			return;
		}
		if (loadData.ContainsKey("modelCompletion"))
		{
			this.modelRank = ModelRankEnum.getFromId(loadData["modelCompletion"].ToString());
		}

	}

	public void complete(ModelRank pModelCompletion)
	{
		if (isNull())
		{
			return;
		}
		// A lower completionValue is ignored and an equal one overwrites, e.g. a stored value of 3
		// with a new value of 2 keeps the stored rank.
		if (pModelCompletion.completionValue < this.modelRank.completionValue)
		{
			return;
		}
		this.modelRank = pModelCompletion;
		
	}


	/// <summary>
	/// All-or-nothing: any non-null rank counts as 1 point in the group's completion sum.
	/// </summary>
	internal float getPrctCompletion()
	{
		if (modelRank.isNull)
		{
			return 0;
		}
		return 1;
	}

	internal bool isCompleted()
	{
		if (modelRank.isNull)
		{
			return false;
		}
		return true; 
	}

	public bool hasFinishedInStoryMode()
	{
		if(!MetaGameProgress.instance.metaStoryProgress.hasFinishedSong(this.modelSong))
        {
			return false;
        }
		return true;
	}
	/// <summary>
	/// Tutorial songs and the DEBUG_LastBoss0Life flag unlock unconditionally. After that, extra
	/// songs need their requirement, and all others must be finished in story mode.
	/// </summary>
	internal bool isUnlocked()
    {
		if (modelSong.isEquals(ModelStoryCheckpointEnum.TUTORIAL))
        {
			return true;
        }

		if (modelSong.isEquals(ModelStoryCheckpointEnum.TUTO_1))
        {
			return true;
		}
		if (modelSong.isEquals(ModelStoryCheckpointEnum.TUTO_2))
        {
			return true;
		}
		if (modelSong.isEquals(ModelStoryCheckpointEnum.TUTO_3))
        {
			return true;
		}
		if (VersionInfo.DEBUG_LastBoss0Life)
        {
			return true;
        }


		if (modelSong.isExtra())
		{
			return this.isrequirementSatisfied();
		}
		return this.hasFinishedInStoryMode();
	}

	private bool isrequirementSatisfied()
	{
		return this.modelSong.modelRequirement.isSatisfied();
	}

	public string getRequirementStr()
	{
		if (modelSong.isExtra())
		{
			return modelSong.modelRequirement.getRequirementStr();
		}
		return TextFactory.COMPLETE_IN_STORY_MODE.getText();
	}

	public bool isNull()
	{
		return modelSong.isNull;
	}

}
