/// <summary>
/// Moves a UI cursor toward target positions through an EffectGotoEaseOutUI with an ease of 0.5 on
/// both axes; gotoPos, gotoX and gotoY only change the target.
/// </summary>
public class ViewUICursor : ViewBase
	{
		public EffectGotoEaseOutUI logicGotoUI;

		public ViewUICursor(Actor pActor, DisplayObject pVisual)
			: base(pActor, pVisual)
		{
			logicGotoUI = EffectGotoEaseOutUI.addToActor(screen, visualMc.x, visualMc.y, null);
			logicGotoUI.ease.x = 0.5f;
			logicGotoUI.ease.y = 0.5f;
		}

		public override void setVisual(DisplayObject d)
		{
			base.setVisual(d);
			// The null check lets setVisual run before logicGotoUI exists; after that, it points
			// the mover at the new display.
			if (logicGotoUI != null)
			{
				logicGotoUI.display = d;
			}
		}

		public void gotoPos(float x, float y)
		{
			gotoX(x);
			gotoY(y);
		}

		public void gotoX(float x)
		{
			logicGotoUI.gotoPos.x = x;
		}

		public void gotoY(float y)
		{
			logicGotoUI.gotoPos.y = y;
		}
	}
