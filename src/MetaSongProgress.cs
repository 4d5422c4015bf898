/*
 * Tracks progress for one checkpoint. nbDeaths also serves as the completion marker, where -1
 * means not completed. It also keeps a try count and a newly-completed flag. complete raises that
 * flag on first completion and records the song as lastCompletedSong in the global story progress.
 * Boss battles stay locked until the group has at least two completed songs.
 */
using System;
using System.Collections;
using UnityEngine;



public class MetaSongProgress
{


public MetaSongProgress(ModelStoryCheckpoint pModelSong)
{
 modelSong = pModelSong;
}




	/// <summary>
	/// Any value other than -1, including 0, counts as completed.
	/// </summary>
	public int nbDeaths = -1;
	public int numTries = 0;
	public bool newlyCompleted = false;
	public ModelStoryCheckpoint modelSong;
	


	//==================================================================
	//CLEAR TO ZERO
	//==================================================================
	
public void clear ()
{
	nbDeaths = -1;
	numTries     = 0;
	newlyCompleted = false;
}
	//==================================================================
	//ENCODE Hash
	//==================================================================
	
public Hashtable encode ()
{
	return new Hashtable() 
	{
				{"nbDeaths",nbDeaths},
				{"numTries",numTries},
				{"newlyCompleted" ,newlyCompleted}
			};
}
	//==================================================================
	//DECODE Hash
	//==================================================================
	
public void decode(Hashtable obj)
{
		if (obj != null) {
			if(obj.Contains("nbDeaths"))    { this.nbDeaths   = FlashUtils.myParseInt(obj ["nbDeaths"]);}
			if(obj.Contains("numTries"))    { this.numTries     = FlashUtils.myParseInt(obj ["numTries"]);}
			if(obj.Contains("newlyCompleted"))    { this.newlyCompleted     = FlashUtils.myParseBool(obj ["newlyCompleted"]);}
		}
}
	//==================================================================
	//IS Finished
	//==================================================================
	
public bool isCompleted ()
{
	// The shared NULL instance never counts as completed.
	if(isNull())
	{
		return false;	
	}
	
	return this.nbDeaths != -1;
}

public bool isLastEntered()
{
return modelSong.isEquals(MetaGameProgress.instance.metaStoryProgress.lastEnteredSong);
}

/// <summary>
/// For example, newlyCompleted true with nbDeaths -1 still gives false.
/// </summary>
public bool isNewlyCompleted ()
{
	if (!this.newlyCompleted)
	{
		return false;
	}
	return isCompleted();
}

public void removeNewlyCompletedFlag()
{
	this.newlyCompleted = false;
}

public bool isCompletedButNotNew()
{
	if(this.newlyCompleted)
	{
		return false;
	}
	return isCompleted();
}

public bool isFirstTry ()
{
	return this.numTries <= 0;
}

public bool isTriedEnoughToShowAssistMode()
{
	return true;
}

public bool isNull ()
{
	return modelSong.isNull;
}

public bool isSecret()
{
	return modelSong.isSecret();
}

/// <summary>
/// First call complete(3): the song was not completed, so newlyCompleted turns true,
/// lastCompletedSong is set, and nbDeaths becomes 3. A later complete(1) only overwrites nbDeaths.
/// </summary>
public void complete (int numDeath)
{
	if (!isCompleted()) 
	{
		newlyCompleted = true;
		MetaGameProgress.instance.metaStoryProgress.lastCompletedSong = modelSong;
	}
	{
		nbDeaths = numDeath;
	}
}

/// <summary>
/// Skips both the flag and the lastCompletedSong update.
/// </summary>
public void completeNoNew (int numDeath)
{
		newlyCompleted = false;
		nbDeaths = numDeath;
}


public bool isLocked ()
{
if(!modelSong.isBossBattle())
{
	return false;
}

	// For example, with one completed song a boss battle stays locked; with two it opens.
	return MetaGameProgress.instance.metaStoryProgress.metaSongGroup.getNumComplete() < 2;
}

/// <summary>
/// Shared by getMetaLevelFromOnModel for every failed lookup.
/// </summary>
public static MetaSongProgress NULL = new MetaSongProgress(ModelStoryCheckpointEnum.NULL);

}
