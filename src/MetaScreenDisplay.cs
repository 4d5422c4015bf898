/*
 * Stores the chosen monitor index. Stepping wraps it within Display.displays. Decode and apply
 * reset an out-of-range index to 0. applySettings writes the index to the PlayerPrefs key
 * "UnitySelectMonitor".
 */
using UnityEngine;
using System.Collections;




public class MetaScreenDisplay  {
	public int index  = 0;
	
	public MetaScreenDisplay()
	{
		index = 0;
	}
	
	//==================================================================
	//ENCODE
	//==================================================================
	
	public Hashtable encode () {
		return new Hashtable() {
			{"index",index},
		};
	}
	
	public void decode(Hashtable obj) {

		if(obj==null)
		{
			return;
		}
		if(obj.ContainsKey("index")) { 
			this.index = FlashUtils.myParseInt(obj["index"]); 
		}
		// Runs even when the key is missing, so an index that is out of range on this machine is
		// reset to 0.
		cleanIfInvalid();
	}
	
	public void setNextIndex()
	{
		setIndexMod(1);
	}
	public void setPrevIndex()
	{
		setIndexMod(-1);
	}
	/// <summary>
	/// For example, with 2 displays, index 1 plus 1 becomes 0, and index 0 minus 1 becomes 1.
	/// </summary>
	private void setIndexMod(int mod)
	{
		this.index+=mod;
		if(index >= Display.displays.Length) { index = 0; }
		if(index <  0) { index = Display.displays.Length-1; }
	}
	
	public void cleanIfInvalid()
	{

		if(isValid())
		{
			return;
		}
		
		Debug.Log("Invalid Display index, cleaned.");
		this.index = 0;
	}

	public bool isValid()
	{
		if(index < 0)
		{
			return false;
		}
		if(index >= Display.displays.Length)
		{
			return false;
		}
		return true;
	}

	public void applySettings()
	{
		cleanIfInvalid();
		// Only stores the preference; nothing here moves the window to the selected monitor.
		PlayerPrefs.SetInt("UnitySelectMonitor", index);
	}
}
