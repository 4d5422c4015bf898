/// <summary>
/// Builds the controller overlay for UI_Map: a ViewMultiplayerJoin on the multiplayers clip, with
/// the switch clip hidden. The whole overlay starts hidden, with an alpha component that is off and
/// has automatic visibility disabled.
/// </summary>
internal class ViewUIMapControllers : ViewBase
{
	private ViewMultiplayerJoin viewMultiplayerJoin;

	private ViewMultiplayerJoin viewMultiplayerSwitch;

	private LogicAlphaOnOff logicAlpha;

	private UI_Map uiMap;

	public MovieClip multiplayersMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)visualMc).getChildByName("multiplayersMc");
		}
	}

	public MovieClip multiplayersSwitchMc
	{
		get
		{
			return (MovieClip)((DisplayObjectContainer)visualMc).getChildByName("multiplayersSwitchMc");
		}
	}

	public ViewUIMapControllers(UI_Map pActor, DisplayObject pVisual)
		: base(pActor, pVisual)
	{
		uiMap = pActor;
		viewMultiplayerJoin = new ViewMultiplayerJoin(actor, multiplayersMc);
		multiplayersSwitchMc.visible = false;
		viewMultiplayerJoin.callbackOnNewPlayer = new Callback(onNewPlayer);
		// This alpha component is created here and added to the actor, unlike the components that
		// other views attach through addToActor.
		logicAlpha = new LogicAlphaOnOff(visual);
		logicAlpha.isOn = false;
		logicAlpha.easeSpeed = 0.05f;
		logicAlpha.autoSetVisible = false;
		actor.addComponent(logicAlpha);
		// Hidden at start; with autoSetVisible off, the alpha component does not show it again.
		visualMc.visible = false;
	}

	public override void update()
	{
		base.update();
	}

	private void onNewPlayer()
	{
	}
}
