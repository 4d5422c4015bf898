/// <summary>
/// A parameter view for a spawn group in which only height and the input-completed callback do any
/// work; the other members return fixed values or have empty bodies.
/// </summary>
public class ViewParam : ViewBase {
	public MetaSpawnGroup metaSongSpawnGroup;
	public Callback onValueChanged;
	public Callback onInputCompleted;
	public ViewParam (UIBase pScreen, DisplayObject pVisual) : base(pScreen, pVisual) {
	}

	public void applyToMeta() { }
	public bool isEditing() { return false; }
	public int  height() { return (int)visual.height; }

	/// <summary>
	/// Does nothing when no callback is set.
	/// </summary>
	public void triggerInputCompleted() {
		if (onInputCompleted != null) {
			onInputCompleted.call();
		}
	}

	public void onClose() { }
}
