/*
 * Pairs a ribbon byte id with an int value that starts at zero.
 */
using UnityEngine;




public class MetaRibbonStat  {
	public byte ribbonId;
	public int value;
	public MetaRibbonStat(byte pRibbonId)
	{
		ribbonId = pRibbonId;		
	}
}
