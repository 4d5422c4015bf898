// Stands in for the engine's mouse events: MetaFlashEvent (an event kind), MouseEvent (the kinds) and FlashEvent (what a listener receives).

public class MetaFlashEvent {
	public string name;

	public MetaFlashEvent(string pName) {
		name = pName;
	}
}

public static class MouseEvent {
	public static MetaFlashEvent MOUSE_DOWN = new MetaFlashEvent("mouseDown");
	public static MetaFlashEvent MOUSE_OVER = new MetaFlashEvent("mouseOver");
}

public class FlashEvent {
	// The display object the event happened on.
	public object target;
}
