/*
 * Buffers reward state that is still waiting to be shown. It tracks banked bp, the party level
 * last animated, the ids of extra songs whose unlock popup was shown, and whether the
 * complete-game UI was seen. CheckNewUnlockedSong scans ten fixed EXTRA checkpoints in order and
 * opens at most one popup per call. It records that song's id and saves straight away. Party level
 * drives the main-menu frame and the next-unlock text. Encode joins song ids with a "[SUS]"
 * terminator, and decode splits them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//class that holds all unlocked songs + bp in buffer.
//The game need to know which animation needs to be played
//when all animation first seen, we can remove the info of this class.


public class MetaRewardAnimationToShow 
{

	public uint bpInBank;
	public List<string> shownUnlockedSong = new List<string>();
	public int lastPartyLevel;
	 /// <summary>
	 /// The list order sets which popup comes first when several songs are unlockable at once. It
	 /// is not saved, and clear does not change it.
	 /// </summary>
	 public MetaRewardAnimationToShow()
	{
	 songToUnlock = new List<ModelStoryCheckpoint>(){
    ModelStoryCheckpointEnum.EXTRA_1,
	ModelStoryCheckpointEnum.EXTRA_2,
	ModelStoryCheckpointEnum.EXTRA_3,
	ModelStoryCheckpointEnum.EXTRA_4,
	ModelStoryCheckpointEnum.EXTRA_5,
	ModelStoryCheckpointEnum.EXTRA_6,
	ModelStoryCheckpointEnum.EXTRA_7,
	ModelStoryCheckpointEnum.EXTRA_8,
	ModelStoryCheckpointEnum.EXTRA_9,
	ModelStoryCheckpointEnum.EXTRA_10,
	};
	}

	/// <summary>
	/// Holds the candidate songs. Read by CheckNewUnlockedSong and DEBUG_SkipAllSongUnlcok.
	/// </summary>
	private List<ModelStoryCheckpoint> songToUnlock;

	internal void AddBpInBank(uint bp)
	{
	bpInBank += bp;
	}

	internal bool hasSeenCompleteGameUI;
	
	/// <summary>
	/// Resets only the saved state. The candidate song list stays.
	/// </summary>
	public void clear()
	{
		lastPartyLevel = 0;
		bpInBank    = 0;
		shownUnlockedSong.Clear();
		hasSeenCompleteGameUI = false;
	}
	
	//==================================================================
	//ENCODE
	//==================================================================
	
	public Hashtable encode () 
	{
		Hashtable result = new Hashtable();
		result["bpInBank"] = bpInBank;
		result["lastPartyLevel"] = lastPartyLevel;
		// Each id is followed by the marker. For example, ["a","b"] becomes "a[SUS]b[SUS]", and an
		// empty list becomes an empty string.
		string allShownUnlockedSong = string.Empty;

		for (int i = 0; i < shownUnlockedSong.Count; i++)
		{
			allShownUnlockedSong  += shownUnlockedSong[i]+"[SUS]";
		}
		result ["allShownUnlockedSong"] = allShownUnlockedSong;
		result["hasSeenCompleteGameUI"] = hasSeenCompleteGameUI?"1":"0";
		return result;
	}

	public void decode(Hashtable obj)
	{

		
		if(obj==null)
		{
			return;
		}
		
		
		// Both numbers are parsed as float, then truncated by the cast.
		if(obj.Contains("bpInBank"				)) { bpInBank      = (uint)FlashUtils.myParseFloat(obj["bpInBank"].ToString()); }
		if(obj.Contains("lastPartyLevel"		)) { lastPartyLevel      = (int)FlashUtils.myParseFloat(obj["lastPartyLevel"].ToString()); }
		if(obj.Contains("hasSeenCompleteGameUI"		)) { hasSeenCompleteGameUI = FlashUtils.myParseBool(obj["hasSeenCompleteGameUI"]); }
		if(obj.Contains("allShownUnlockedSong"	))
		{
			string allShownUnlockedSong = obj["allShownUnlockedSong"].ToString();
			string[] separator = {"[SUS]"};
			// RemoveEmptyEntries drops the empty piece after the final marker. For example,
			// "a[SUS]b[SUS]" gives ["a","b"], and an empty string gives no ids.
			string[] splittedShownUnlockedSong =allShownUnlockedSong.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			shownUnlockedSong.Clear();
			for (int i = 0; i < splittedShownUnlockedSong.Length; i++)
			{
			shownUnlockedSong.Add(splittedShownUnlockedSong[i]);	
			}
		}
	}

	/// <summary>
	/// Stays true until addPartyLvl has been called once for each level gained. For example, going
	/// from 2 to 4 needs two calls.
	/// </summary>
	public bool hasNewlyLvlUpParty()
	{
		if(lastPartyLevel < MetaGameProgress.instance.metaMainMenuProgress.getPartyLvl())
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Reads hasSeenCompleteGameUI through the global
	/// MetaGameProgress.instance.metaRewardAnimation, not this object's own field. Returns true
	/// only when story mode is completed and that UI is not yet seen.
	/// </summary>
	public bool shouldShowPartyLvlIntro()
	{
		if(MetaGameProgress.instance.metaStoryProgress.hasCompletedStoryMode)
		{
			if(MetaGameProgress.instance.metaRewardAnimation.hasSeenCompleteGameUI)
			{

			return false;
			}
		return true;
		}
		return false;
	}

	public void addPartyLvl()
	{
		lastPartyLevel++;
	}
	/// <summary>
	/// Returns true after opening one popup; the caller's callback is handed to that popup. Returns
	/// false when no unshown song has its requirement satisfied.
	/// </summary>
	public bool CheckNewUnlockedSong(Callback pAfterShowUnlockedSong)
	{
		for (int i = 0; i < songToUnlock.Count; i++)
		{
			ModelStoryCheckpoint song = songToUnlock[i];
			if(!shownUnlockedSong.Contains(song.id) && song.modelRequirement.isSatisfied())
			{
				UnlockNewSong(song,pAfterShowUnlockedSong);
				return true;
			}
		}
		return false;
	}

	private void UnlockNewSong(ModelStoryCheckpoint pModelStoryCheckpoint, Callback pAfterShowUnlockedSong)
	{
		new UI_PopUpUnlockSong(pModelStoryCheckpoint, pAfterShowUnlockedSong);
		// The id is recorded and saved as soon as the popup is created, so the same song is not
		// offered again on a later call.
		shownUnlockedSong.Add(pModelStoryCheckpoint.id);
		SaveGameManager.instance.Save();
	}

	internal int getMainMenuProgressFrame()
	{
		// Frame numbers exist for levels 0 to 10. Any other level, negative or above 10, gives
		// frame 1.
		switch (lastPartyLevel) {
			case 0:  return 1;
			case 1:  return 105;
			case 2:  return 155;
			case 3:  return 240;
			case 4:  return 335;
			case 5:  return 440;
			case 6:  return 530;
			case 7:  return 595;
			case 8:  return 680;
			case 9:  return 820;
			case 10:  return 930;
			default: return 1;
		}
	}

	public void DEBUG_SkipAllSongUnlcok()
	{
		// Marks all ten candidates as shown, so CheckNewUnlockedSong returns false from then on.
		// This does not save.
		shownUnlockedSong = new List<string>();
		for (int i = 0; i < songToUnlock.Count; i++)
		{
			shownUnlockedSong.Add(songToUnlock [i].id);
		}
	}

	public bool hasBpInBank()
	{
	return bpInBank != 0;
	}

	internal void clearBank()
	{
	bpInBank = 0;
	}

	internal string getLastPartyLvlStr()
	{
		string result = TextFactory.AUTO_NEXT_UNLOCK_0.getText();
		// Shows the next level. For example, lastPartyLevel 3 replaces "[x]" with "4".
		result = FlashUtils.myReplace(result,"[x]",(lastPartyLevel+1)+"");
		return result;
	}

	internal bool isJustBeforeGuitar()
	{
		return lastPartyLevel == 9;
	}

	internal bool isGuitarThemePlaying()
	{
		return lastPartyLevel >= 10;
	}
}
