/*
 * Holds a chosen screen width, height and refresh rate, starting from Screen.currentResolution. It
 * lets the user step through the platform's resolution list. When showRefreshRatesToo is false,
 * the list keeps one entry per width and height, and matching ignores refresh rate. A stored value
 * is valid only if it matches an entry in that list. An invalid value is repaired by first trying
 * refresh rate 60, then falling back to the last entry of Screen.resolutions.
 */
using UnityEngine;
using System.Collections;




public class MetaResolution  {
	
	public bool showRefreshRatesToo;
	
	/// <summary>
	/// These defaults are overwritten at once by the constructor's copyFromCurrentResolution.
	/// </summary>
	public int refreshRate = 60;
	public int width  = 1920;
	public int height = 1080;

	public MetaResolution()
	{
		copyFromCurrentResolution();
	}
	
	public void clear()
	{
		copyFromCurrentResolution();
	}
	

	public void copyFromCurrentResolution()
	{
		this.refreshRate = Screen.currentResolution.refreshRate;
		this.width       = Screen.currentResolution.width;
		this.height      = Screen.currentResolution.height;
	}
	internal string getText()
	{
		// Gives, for example, "1920x1080". Refresh rate is never shown.
		return width+"x"+height;
	}

	public void copyFromResolution(Resolution res)
	{
		this.refreshRate = res.refreshRate;
		this.width       = res.width;
		this.height      = res.height;
	}
	public void copyFromResolution(MetaResolution metaRes)
	{
		this.refreshRate = metaRes.refreshRate;
		this.width       = metaRes.width;
		this.height      = metaRes.height;
	}
	//==================================================================
	//ENCODE
	//==================================================================
	
	public Hashtable encode () {
		// Values are stored as ints. decode reads them back through FlashUtils.myParseInt.
		return new Hashtable() {
			{"width",     width},
			{"height",    height},
			{"refreshRate",refreshRate}
		};
	}
	
	/// <summary>
	/// Keys that are missing keep their current values. The result is not checked against the
	/// screen list here; cleanToBestResolutionIfInvalid does that.
	/// </summary>
	public void decode(Hashtable obj) {

		if(obj==null)
		{
			return;
		}
		if(obj.ContainsKey("width")) { 
			this.width = FlashUtils.myParseInt(obj["width"]); 
		}
		if(obj.ContainsKey("height")) { 
			this.height = FlashUtils.myParseInt(obj["height"]); 
		}
		if(obj.ContainsKey("refreshRate")) { 
			this.refreshRate = FlashUtils.myParseInt(obj["refreshRate"]); 
		}
	}

	internal void cleanToBestResolutionIfInvalid()
	{
		if(isResolutionValid())
		{
			return;
		}
		
		
		// The constructor reads the current screen, but width, height and refresh rate are all
		// overwritten right after. Only the copy's validity is used.
		MetaResolution testMetaRes = new MetaResolution();
		testMetaRes.width       = width;
		testMetaRes.height      = height;
		testMetaRes.showRefreshRatesToo = showRefreshRatesToo;
		// Setting 60 only matters when showRefreshRatesToo is true. Otherwise validity ignores
		// refresh rate, so this copy is just as invalid as the original and the fallback branch
		// runs.
		testMetaRes.refreshRate = 60; 
		
		if(testMetaRes.isResolutionValid())
		{
			//try first to only reset the refresh rate.
			copyFromResolution(testMetaRes);
		}
		else
		{
			//we look for reset everything because our previous resolution is 
			//too big for this screen.
			copyFromResolution(getLastResolution());
		}
	}

	/// <summary>
	/// Compares only width and height; refresh rate is ignored.
	/// </summary>
	internal bool isEqualsToCurrentScreenSettings()
	{
		if(width       != Screen.currentResolution.width  ) { return false; }
		if(height      != Screen.currentResolution.height ) { return false; }
		return true;
	}

	public bool isResolutionValid()
	{
		int index = getIndexOfResolutionInScreensArray();
		if(index==-1)
		{
			return false;
		}
		return true;
	}
	
	public void setNextResolution()
	{
		setResolutionMod(1);
	}
	public void setPrevResolution()
	{
		setResolutionMod(-1);
	}
	/// <summary>
	/// An invalid starting value is only repaired, not also stepped. For example, with 3 entries
	/// and the current one at index 2, a mod of +1 asks for index 3, which wraps to 0.
	/// </summary>
	public void setResolutionMod(int mod)
	{
		if(!isResolutionValid())
		{
			cleanToBestResolutionIfInvalid();
			return;
		}
		int indexResolutionNext = getIndexOfResolutionInScreensArray();
		indexResolutionNext += mod;
		Resolution newResolution = getResolutionAtIndex(indexResolutionNext);
		
		copyFromResolution(newResolution);
	}
	

	/// <summary>
	/// Wraps by one step only: any index &gt;= Length becomes 0, and any negative index becomes
	/// Length - 1.
	/// </summary>
	public Resolution getResolutionAtIndex(int index)
	{
		Resolution[] resArray = getResArray();
		if(index>=resArray.Length)
		{
			index = 0;
		}
		if(index<0)
		{
			index = resArray.Length-1;
		}
		Resolution newResolution = resArray[index];
		return newResolution;
	}
	
	
	/// <summary>
	/// Returns Screen.resolutions as is when refresh rates are shown. Otherwise it keeps the first
	/// entry for each width and height, in Screen.resolutions order, using a linear scan per entry.
	/// </summary>
	public Resolution[] getResArray()
	{
		if(showRefreshRatesToo)
		{
			return Screen.resolutions;
		}
		else
		{
			VectorFlash<Resolution> result = new VectorFlash<Resolution>();
			for (int i = 0; i < Screen.resolutions.Length; i++)
			{
				if(isInArray(result,Screen.resolutions[i]))
				{
					continue;
				}
				result.push(Screen.resolutions[i]);
			}
			return result.toArray();
		}
	}

	private bool isInArray(VectorFlash<Resolution> result,Resolution res)
	{
		for (int i = 0; i < result.length; i++)
		{
			if(areEquals(result[i],res))
			{
				return true;
			}
		}
		return false;
	}
	
	private bool areEquals(Resolution a,Resolution b)
	{
		if(a.width 		!= b.width   ) { return false;}
		if(a.height		!= b.height  ) { return false;}
		// In the de-duplication path showRefreshRatesToo is false, so only width and height are
		// compared there.
		if(showRefreshRatesToo && a.refreshRate != b.refreshRate) { return false;}
		return true;	
	}

	public Resolution getLastResolution()
	{
		return Screen.resolutions[Screen.resolutions.Length-1];
	}
	
	/// <summary>
	/// Returns the first matching position, or -1 when none matches. Searches the same list that
	/// getResolutionAtIndex indexes.
	/// </summary>
	public int getIndexOfResolutionInScreensArray()
	{
		Resolution[] resArray = getResArray();
		for (int i = 0; i < resArray.Length; i++)
		{
			Resolution res = resArray[i];
			if(isEquals(res))
			{
				return i;
			}
		}
		return -1;
	}

	private bool isEquals(Resolution res)
	{
		if(res.width 		!= width   ) { return false;}
		if(res.height		!= height  ) { return false;}
		if(showRefreshRatesToo && res.refreshRate != refreshRate) { return false;}
		return true;
	}
}
