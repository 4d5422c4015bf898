/// <summary>
/// Screen base for option panels; the selection hooks return null or do nothing unless a subclass
/// overrides them.
/// </summary>
public class UIOption_Panel:UIBase{
	public UIBase screenToRefresh;
	public UIOption_Panel(Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimation modelAnim):base(modelAnim){
	}

	public virtual ButtonSelect getSelectedButton () {
		return null;
	}

	internal virtual void unselectButton (){

	}
}
