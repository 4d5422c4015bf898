/// <summary>
/// Shows the start text clip held on its first frame.
/// </summary>
public class ViewStartText : ViewBase
	{
		public ViewStartText(Actor pActor, DisplayObject pVisual)
			: base(pActor, pVisual)
		{
			visualMc.gotoAndStop(1);
			refresh();
		}
	}
