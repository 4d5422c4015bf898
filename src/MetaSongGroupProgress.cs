/*
 * Holds one MetaSongProgress per checkpoint, in ModelStoryCheckpointEnum.ALL order. It encodes
 * each one under "metaLevel" plus its index and decodes by the same index. Lookups and counts scan
 * the whole list.
 */
using System;
using System.Collections;
using UnityEngine;



public class MetaSongGroupProgress
{
public MetaSongGroupProgress()
{
// The field initializer for metaLevels runs before this body, so the list already exists when
// entries are pushed.
for (int i = 0; i < ModelStoryCheckpointEnum.ALL.length; i++)
{
ModelStoryCheckpoint model = ModelStoryCheckpointEnum.getFromIndex(i);
metaLevels.push(new MetaSongProgress(model));
}
}
public VectorFlash<MetaSongProgress> metaLevels = new VectorFlash<MetaSongProgress>();



	//==================================================================
	//CLEAR TO ZERO
	//==================================================================
	
public void clear ()
{
for (int i = 0; i < metaLevels.length; i++) {
MetaSongProgress metaLevel = metaLevels[i];
metaLevel.clear();
}
}
	//==================================================================
	//ENCODE Hash
	//==================================================================
	
public Hashtable encode ()
{
Hashtable objData = new Hashtable();

for (int i = 0; i < metaLevels.length; i++) 
{
	MetaSongProgress metaLevel = metaLevels[i];
	// Keys depend on position. Reordering ALL would load saved progress into different
	// checkpoints.
	objData["metaLevel" + i] = metaLevel.encode();
}
return objData;
}
	//==================================================================
	//DECODE Hash
	//==================================================================
	
public void decode(Hashtable obj)
{
if(obj==null)
{
 return;
}
for (int i = 0; i < metaLevels.length; i++) {
MetaSongProgress metaLevel = metaLevels[i];
if (obj.Contains("metaLevel"+i)) {
// Indices that are absent leave their entry as is. A value that is not a Hashtable makes the cast
// throw.
metaLevel.decode((Hashtable)obj["metaLevel" + i]);
}
}
}

public int getNumComplete()
{
int count = 0;
for (int i = 0; i < metaLevels.length; i++) 
{
	MetaSongProgress metaSong = metaLevels[i];
	if(metaSong.isCompleted())
	{
	count++;	
	}
}
return count;
}

/// <summary>
/// Matches by id. When nothing matches it returns the shared MetaSongProgress.NULL, so changes to
/// that result affect every caller that gets NULL.
/// </summary>
public MetaSongProgress getMetaLevelFromOnModel(ModelStoryCheckpoint model)
{
	for (int i = 0; i < metaLevels.length; i++) 
	{
	MetaSongProgress metaLevel = metaLevels[i];
	if(metaLevel.modelSong.id == model.id)
	{
	return metaLevel;
	}
	}
	return MetaSongProgress.NULL;
}

public void ClearNewlyCompletedFlags()
{
	for (int i = 0; i < metaLevels.length; i++) 
	{
	 metaLevels[i].removeNewlyCompletedFlag();
	}
}

/// <summary>
/// True when every entry not yet completed is secret. An empty list also gives true.
/// </summary>
public bool isDemoComplete ()
{
	for (int i = 0; i < metaLevels.length; i++) 
	{
		MetaSongProgress metaLevel = metaLevels[i];
		if(!metaLevel.isCompleted())
		{
			if(!metaLevel.isSecret())
			{
			return false;
			}
		}
	}
	return true;
}

/// <summary>
/// complete(0) sets the newly-completed flag only if the song was not already completed; the save
/// then runs.
/// </summary>
public void DEBUG_CompleteNewly(ModelStoryCheckpoint modelSong)
{
	MetaSongProgress song = getMetaLevelFromOnModel(modelSong);	
	song.complete(0);
	SaveGameManager.instance.Save();
}

public void DEBUG_CompleteNoNew(ModelStoryCheckpoint modelSong)
{
	MetaSongProgress song = getMetaLevelFromOnModel(modelSong);	
	song.complete(0);
	song.removeNewlyCompletedFlag();
	SaveGameManager.instance.Save();
}

}
