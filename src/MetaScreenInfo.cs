/*
 * Groups the fullscreen flag, the resolution choice and the display choice. A new instance copies
 * the current screen and may cap the frame rate. Encode and decode nest the child Hashtables under
 * their own keys. applySettings writes the display preference, then calls Screen.SetResolution,
 * then re-checks VSync. applySettingsIfDifferent skips all of that when fullscreen, width and
 * height already match.
 */
using UnityEngine;
using System.Collections;




public class MetaScreenInfo  {
	
	public MetaResolution   metaResolution   = new MetaResolution();
	public MetaScreenDisplay   metaScreenDisplay   = new MetaScreenDisplay();
	
	public bool isFullscreen = true;
	/// <summary>
	/// Not encoded, so this is true after every load unless code changes it.
	/// </summary>
	public bool autoRemoveVSyncIfAbove60Fps = true;
	
	public MetaScreenInfo()
	{
		copyFromCurrentScreen();
		
		// Check if VSync should be disabled if the screen refresh rate bigger than 60 Fps.
		checkToRemoveVSyncIfNeeded();
	}
	
	//==================================================================
	//ENCODE
	//==================================================================
	
	public Hashtable encode () 
	{
		return new Hashtable() {
			{"isFullscreen",isFullscreen},
			{"metaResolution",metaResolution.encode()},
			{"metaScreenDisplay",metaScreenDisplay.encode()}
		};
	}
	
	public void decode(Hashtable obj) 
	{

		if(obj==null)
		{
			return;
		}
		if(obj.ContainsKey("isFullscreen")) 
		{ 

			isFullscreen = FlashUtils.myParseBool(obj["isFullscreen"]); 
		}
		if(obj.ContainsKey("metaResolution")) 
		{
			// The as cast yields null for a missing or non-Hashtable value, and the child decode
			// returns early on null.
			metaResolution.decode(obj["metaResolution"] as Hashtable);
		}
		if(obj.ContainsKey("metaScreenDisplay")) 
		{
			metaScreenDisplay.decode(obj["metaScreenDisplay"] as Hashtable);
		}
		
	}
	internal void clear()
	{
		copyFromCurrentScreen();
	}
	

	public void copyFromCurrentScreen()
	{
		this.isFullscreen = Screen.fullScreen;
		metaResolution.copyFromCurrentResolution();
	}

	internal void toggleFullscreen()
	{
		this.isFullscreen = !this.isFullscreen;
	}

	internal void cleanToBestResolutionIfInvalid()
	{
		metaResolution.cleanToBestResolutionIfInvalid();
	}


	public void applySettings()
	{
		metaScreenDisplay.applySettings();
		// Always passes 60 as the preferred refresh rate; metaResolution.refreshRate is not used
		// here.
		Screen.SetResolution( metaResolution.width,  metaResolution.height, isFullscreen, 60);
		checkToRemoveVSyncIfNeeded();
	}
	/// <summary>
	/// Only ever sets a 60 fps target and turns VSync off when the monitor runs above 60 Hz. It
	/// never turns them back.
	/// </summary>
	public void checkToRemoveVSyncIfNeeded()
	{
		if (!autoRemoveVSyncIfAbove60Fps)
		{
			return;
		}
		// Check if VSync should be disabled if the screen refresh rate bigger than 60 Fps.
		if(getIs60FpsPlusScreen())
		{
			Application.targetFrameRate = 60;
			QualitySettings.vSyncCount = 0;
		}		
	}

	public bool getIs60FpsPlusScreen(){
		// Reads the monitor's current refresh rate, not the stored one.
		return Screen.currentResolution.refreshRate > 60;	
	}

	public void applySettingsIfDifferent()
	{
		if(isEqualsToCurrentScreenSettings())
		{
			return;
		}
		applySettings();
	}

	/// <summary>
	/// The display index and refresh rate are not compared. A change of monitor alone is therefore
	/// skipped by applySettingsIfDifferent.
	/// </summary>
	public bool isEqualsToCurrentScreenSettings()
	{
		if(Screen.fullScreen != isFullscreen) { return false;}
		if(!metaResolution.isEqualsToCurrentScreenSettings()) { return false;}
		return true;
	}
}
