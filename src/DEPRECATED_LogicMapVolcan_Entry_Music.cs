/*
 * Empty actor component whose constructor takes a map logic argument and does nothing with it.
 */
using UnityEngine;

public class DEPRECATED_LogicMapVolcan_Entry_Music : ActorComponent {

	public DEPRECATED_LogicMapVolcan_Entry_Music(LogicMapVolcan_Entry logicMapVolcan_Entry)
	{
		
	}
}
