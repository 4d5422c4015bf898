/// <summary>
/// Shows a landing tutorial near map landing spots while the helico is player-controlled. start
/// creates the tutorial effect in the foreground, hidden and on frame 1. Each update finds the
/// first spot in allSpots within 800 px, puts the tutorial 150 above it and fades it in. The
/// inside-zone flag turns on while the helico is within 200 px of the tutorial. canLand and
/// getSpotToLandOn expose that state. When helico control is off, the tutorial fades out and the
/// spot is not re-checked.
/// </summary>
public class HelicoTryToLand :  ActorComponent 
{
    /// <summary>
    /// Assigned from outside. While null, no spot is ever found.
    /// </summary>
    public VectorFlash<MetaMapNode> allSpots;
	private GameEffect fxTuto;
	private LogicAlphaOnOff logicAlpha;
	private LogicOnOffNextFrame logicInsideLandingZone;
	private MetaMapNode nearbySpot;
    private Helico helico;

    public HelicoTryToLand()
	{
        
    }

	public override void start()
	{
		base.start();
		helico = this.actor as Helico;


        fxTuto = GameEffect.createFx(CameraFlashContainers.instance.foreFxVisual, Assets.Plugins.jalvelix.jalvelixEngine.animation.ModelFlashAnimationEnum.FX_HELICO_LAND_TUTO_ANIM, (int)actor.px, (int)actor.py);

        refreshframeOfBtn(fxTuto);

        logicInsideLandingZone = fxTuto.addComponent(new LogicOnOffNextFrame(fxTuto.renderComponent.animView.anim)) as LogicOnOffNextFrame;
		logicInsideLandingZone.isOn = false;
		fxTuto.renderComponent.animView.gotoAndStop(1);

        logicAlpha = fxTuto.addComponent(new LogicAlphaOnOff(fxTuto.renderComponent.animView.anim)) as LogicAlphaOnOff;
        logicAlpha.isOn = false;
		logicAlpha.easeSpeed = 0.05f;
	}

    /// <summary>
    /// The child clips "dancingBtn", "DancingOkBtn" and "okBtn" must exist in the tutorial
    /// animation. The frame follows the current input platform and is refreshed every update so a
    /// device switch shows at once.
    /// </summary>
    private void refreshframeOfBtn(GameEffect fxTuto)
    {
        MovieClip mcTuto = fxTuto.renderComponent.animView.anim;
        MovieClip mcDancingBtn = mcTuto.getChildByName("dancingBtn") as MovieClip;
        MovieClip dancingOkBtn = mcDancingBtn.getChildByName("DancingOkBtn") as MovieClip;
        dancingOkBtn.gotoAndStop(InputManager.getFrameOfButtonPlatform());

        MovieClip okBtn = mcTuto.getChildByName("okBtn") as MovieClip;
        okBtn.gotoAndStop(InputManager.getFrameOfButtonPlatform());
    }



    public override void update()
	{
		base.update();
		
		if(!helico.helicoControl.enabled)
		{
			this.hideTuto();
			return;
		}

		this.checkNearSpot();
		this.checkToLandHelico();

        refreshframeOfBtn(fxTuto);
    }
	
	private void checkToLandHelico()
	{
		if(!helico.helicoControl.enabled)
		{
			return;
		}
		if(!InputManager.inputOk())
		{
			return;
		}
	}
	
	public void checkNearSpot()
	{
		// nearbySpot is only refreshed here, so after control is lost getSpotToLandOn returns the
		// last spot found.
		nearbySpot = this.isNearAnySpot();
		if(nearbySpot != null)
		{
			this.showTutoNearSpot(nearbySpot);
			if(this.isInsideLandingZone())
			{
				logicInsideLandingZone.isOn = true;
			}
			else
			{
				logicInsideLandingZone.isOn = false;
			}
		}
		else
		{
			this.hideTuto();
		}
	}

    private void hideTuto()
	{
        logicAlpha.isOn = false;

    }

    public void showTutoNearSpot(MetaMapNode node)
	{
		fxTuto.px = node.x;
		fxTuto.py = node.y - 150;

        logicAlpha.isOn = true;

    }

    public bool isInsideLandingZone()
	{
		int dx = (int)(this.actor.px - fxTuto.px);
		int dy = (int)(this.actor.py - fxTuto.py);

		// Squared distances avoid a square root. The offsets are truncated to int first, and 200 *
		// 200 = 40000 fits easily in int.
		return dx * dx + dy * dy < 200 * 200;
	}

	/// <summary>
	/// Returns the first spot in list order within range, not the nearest one.
	/// </summary>
	public MetaMapNode isNearAnySpot()
	{
		if (allSpots == null) { return null; }
		for (int i = 0; i < allSpots.length; i ++)
		{
			MetaMapNode node = allSpots[i];

			if (this.isNearSpot(node))
            {
				return node;
			}
		}
		return null;
    }


    private bool isNearSpot(MetaMapNode node)
	{
		int dx = (int)(this.actor.px - node.x);
		int dy = (int)(this.actor.py - node.y);

		return dx * dx + dy * dy < 800 * 800;
	}
	
	/// <summary>
	/// Reflects the inside-zone flag as last set by checkNearSpot.
	/// </summary>
	public bool canLand()
	{
		return this.logicInsideLandingZone.isOn;
	}
    
	public MetaMapNode getSpotToLandOn()
	{
		return this.nearbySpot;
	}

	

}
