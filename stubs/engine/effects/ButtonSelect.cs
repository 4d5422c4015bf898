// Stands in for the engine's ButtonSelect: a menu button clip that knows whether it is the selected one and takes event listeners.
using System;
using System.Collections.Generic;

public class ButtonSelect : global::flash.display.MovieClip {
	public bool isSelected;
	// The listeners added per event (no mouse reaches the stand-in, so only the game's own calls move the selection).
	Dictionary<MetaFlashEvent, List<Action<FlashEvent>>> listeners = new Dictionary<MetaFlashEvent, List<Action<FlashEvent>>>();

	public ButtonSelect() {
	}

	public void select() {
		isSelected = true;
	}

	public void deselect() {
		isSelected = false;
	}

	public void addEventListener(MetaFlashEvent type, Action<FlashEvent> listener) {
		if (!listeners.TryGetValue(type, out List<Action<FlashEvent>> list)) {
			list = new List<Action<FlashEvent>>();
			listeners[type] = list;
		}
		list.Add(listener);
	}
}
